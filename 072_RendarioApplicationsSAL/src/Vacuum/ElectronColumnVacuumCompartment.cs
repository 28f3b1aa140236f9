/*
 * Models the electron column vacuum compartment together with two child compartments, Source and
 * Middle. Each child is a VacuumCompartment created through SalLogger.Create, and its name is
 * derived from the parent's object name. The children are built once in the constructor and
 * returned unchanged by the read-only properties.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class ElectronColumnVacuumCompartment : VacuumCompartment, IElectronColumnCompartement
    {
        private IElectronColumnSourceCompartement electronColumnSource;
        private IElectronColumnMiddleCompartement electronColumnMiddle;

        public ElectronColumnVacuumCompartment(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // Child names append a dotted suffix to the parent name, so a parent named
            // "Instrument.Vacuum.Compartments.ElectronColumn" yields
            // "Instrument.Vacuum.Compartments.ElectronColumn.Source" here and
            // "...ElectronColumn.Middle" on the next line.
            electronColumnSource = SalLogger.Create<ElectronColumnSource, IElectronColumnSourceCompartement>(sessionInfo, objectName + ".Source");
            electronColumnMiddle = SalLogger.Create<ElectronColumnMiddle, IElectronColumnMiddleCompartement>(sessionInfo, objectName + ".Middle");
        }

        public IElectronColumnMiddleCompartement Middle { get { return electronColumnMiddle; } }

        public IElectronColumnSourceCompartement Source { get { return electronColumnSource; } }
    }

    internal class ElectronColumnSource : VacuumCompartment, IElectronColumnSourceCompartement
    {
        public ElectronColumnSource(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    internal class ElectronColumnMiddle : VacuumCompartment, IElectronColumnMiddleCompartement
    {
        public ElectronColumnMiddle(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
