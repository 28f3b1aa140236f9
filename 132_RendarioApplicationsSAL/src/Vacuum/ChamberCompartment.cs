using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL object encapsulating the XTCore VacuumCompartment with Type=Chamber
    /// </summary>
    internal class ChamberCompartment : VacuumCompartment, IChamberCompartment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChamberCompartment"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ChamberCompartment(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
