/*
 * A vacuum compartment typed as IIonColumnSourceCompartement; it forwards session and name to
 * VacuumCompartment and adds nothing.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    class IonColumnSource : VacuumCompartment, IIonColumnSourceCompartement
    {
        public IonColumnSource(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
