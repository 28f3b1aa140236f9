/*
 * A vacuum compartment typed as IIonColumnBottomCompartement; it forwards session and name to
 * VacuumCompartment and adds nothing.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    class IonColumnBottom : VacuumCompartment, IIonColumnBottomCompartement
    {
        public IonColumnBottom(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
