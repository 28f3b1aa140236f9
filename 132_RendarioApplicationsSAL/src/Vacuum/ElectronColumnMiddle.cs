using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL class encapsulating the XTCore VacuumCompartment with type = Middle
    /// </summary>
    internal class ElectronColumnMiddle : VacuumCompartment, IElectronColumnMiddleCompartement
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectronColumnMiddle"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ElectronColumnMiddle(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
