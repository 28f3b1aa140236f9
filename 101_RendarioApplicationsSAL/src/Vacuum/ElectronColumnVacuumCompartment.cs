/*
 * Models the electron column as a vacuum compartment that also owns two child compartments, source
 * and middle. Both are created once in the constructor and then only handed out by read-only
 * properties.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP electron column compartment.
    /// </summary>
    internal class ElectronColumnVacuumCompartment : VacuumCompartment, IElectronColumnCompartement
    {
        IElectronColumnSourceCompartement electronColumnSource;
        IElectronColumnMiddleCompartement electronColumnMiddle;

        public ElectronColumnVacuumCompartment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Child names are built by appending a suffix to the parent name, so a parent named X
            // yields X.Source and X.Middle. SalLogger.Create is given the concrete class and the
            // interface it is stored as.
            electronColumnSource = SalLogger.Create<ElectronColumnSource ,IElectronColumnSourceCompartement>(sessionInfo, objectName + ".Source");
			electronColumnMiddle = SalLogger.Create<ElectronColumnMiddle, IElectronColumnMiddleCompartement>(sessionInfo, objectName + ".Middle");
        }

        /// <summary>
        /// Return ElectrocColumnMiddleCompartment
        /// </summary>
        public IElectronColumnMiddleCompartement Middle
        {
            get { return electronColumnMiddle; }
        }

        ///<summary>
        /// Return ElectronColumnSourceCompartment
        /// </summary>
        public IElectronColumnSourceCompartement Source
        {
            get { return electronColumnSource; }
        }
    }
}
