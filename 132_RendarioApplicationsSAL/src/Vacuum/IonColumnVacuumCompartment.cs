/*
 * Groups an ion-column vacuum compartment with two child compartments, Source and Bottom, both
 * created once in the constructor and returned unchanged by the read-only properties afterwards.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class IonColumnVacuumCompartment: VacuumCompartment, IIonColumnCompartement
    {
        public IonColumnVacuumCompartment(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Child names extend the parent's name: an objectName of "X" gives "X.Source" here and
            // "X.Bottom" on the next line, both built through SalLogger.Create.
            ionColumnSource = SalLogger.Create<IonColumnSource, IIonColumnSourceCompartement>(sessionInfo, objectName + ".Source");
            ionColumnBottom = SalLogger.Create<IonColumnBottom, IIonColumnBottomCompartement>(sessionInfo, objectName + ".Bottom");
        }

        public IIonColumnSourceCompartement Source
        {
            get { return ionColumnSource; }
        }

        public IIonColumnBottomCompartement Bottom
        {
            get { return ionColumnBottom; }
        }

        private IIonColumnSourceCompartement ionColumnSource;
        private IIonColumnBottomCompartement ionColumnBottom;
    }
}
