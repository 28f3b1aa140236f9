using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL class encapsulating the electron column vacuum compartment.
    /// </summary>
    internal class ElectronColumnVacuumCompartment : VacuumCompartment, IElectronColumnCompartement
    {
        /// <summary>
        /// electron column middle compartment
        /// </summary>
        private IElectronColumnMiddleCompartement electronColumnMiddle;

        /// <summary>
        /// electron column source compartment
        /// </summary>
        private IElectronColumnSourceCompartement electronColumnSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectronColumnVacuumCompartment"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public ElectronColumnVacuumCompartment(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Child names are built by appending the delimiter and a fixed suffix to this
            // compartment's name, so the source and middle objects are looked up under this
            // compartment's path; renaming the suffix changes which object model node they bind
            // to.
            electronColumnSource = SalLogger.Create<ElectronColumnSource, IElectronColumnSourceCompartement>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "Source");
            // Both children are always created here, even if the object model lacks them; callers
            // check IsAvailable before use, as VacuumFunctionGroup does.
            electronColumnMiddle = SalLogger.Create<ElectronColumnMiddle, IElectronColumnMiddleCompartement>(sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "Middle");
        }

        /// <summary>
        /// Gets the electron column middle compartment.
        /// </summary>
        /// <value>The middle.</value>
        public IElectronColumnMiddleCompartement Middle
        {
            get { return electronColumnMiddle; }
        }

        /// <summary>
        /// Gets the electron column source compartment.
        /// </summary>
        /// <value>The source.</value>
        public IElectronColumnSourceCompartement Source
        {
            get { return electronColumnSource; }
        }
    }
}
