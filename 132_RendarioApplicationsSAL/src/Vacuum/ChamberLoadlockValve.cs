using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore Vacuum valve ChamberLoadlockValve
    /// </summary>
    internal class ChamberLoadlockValve : VacuumCompartmentAccess, IInteriorAccess
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChamberLoadlockValve"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ChamberLoadlockValve(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
