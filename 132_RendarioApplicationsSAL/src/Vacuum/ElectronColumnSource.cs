using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL class encapsulating the XTCore VacuumCompartment with type = SOURC
    /// </summary>
    internal class ElectronColumnSource : VacuumCompartment, IElectronColumnSourceCompartement
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectronColumnSource"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ElectronColumnSource(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }
    }
}
