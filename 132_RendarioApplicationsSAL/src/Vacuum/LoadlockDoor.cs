using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore Vacuum valve LoadlockDoor
    /// </summary>
    internal class LoadlockDoor : VacuumCompartmentAccess, IExteriorAccess
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadlockDoor"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public LoadlockDoor(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
