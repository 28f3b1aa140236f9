/*
 * Models the ion column vacuum compartment together with two child compartments, Source and
 * Bottom. Each child is a VacuumCompartment created through SalLogger.Create, and its name is the
 * parent's object name plus a suffix. Both children are built once in the constructor and exposed
 * through read-only properties.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class IonColumnVacuumCompartment : VacuumCompartment, IIonColumnCompartement
    {
        private IIonColumnSourceCompartement ionColumnSource;
        private IIonColumnBottomCompartement ionColumnBottom;

        public IonColumnVacuumCompartment(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // For the parent name "Instrument.Vacuum.Compartments.IonColumn", this yields
            // "...IonColumn.Source" and the next line yields "...IonColumn.Bottom".
            ionColumnSource = SalLogger.Create<IonColumnSource, IIonColumnSourceCompartement>(sessionInfo, objectName + ".Source");
            ionColumnBottom = SalLogger.Create<IonColumnBottom, IIonColumnBottomCompartement>(sessionInfo, objectName + ".Bottom");
        }

        public IIonColumnSourceCompartement Source { get { return ionColumnSource; } }

        public IIonColumnBottomCompartement Bottom { get { return ionColumnBottom; } }
    }

    internal class IonColumnSource : VacuumCompartment, IIonColumnSourceCompartement
    {
        public IonColumnSource(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }

    internal class IonColumnBottom : VacuumCompartment, IIonColumnBottomCompartement
    {
        public IonColumnBottom(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
