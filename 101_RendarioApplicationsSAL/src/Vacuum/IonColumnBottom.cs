using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP ion column compartment bottom.
    /// </summary>
    internal class IonColumnBottom : VacuumCompartment, IIonColumnBottomCompartement
    {
        /// <summary>
        /// Ion column bottom sub-compartment, created by IonColumnVacuumCompartment under
        /// ".Bottom".
        /// </summary>
        public IonColumnBottom(ISessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName)
        {}
    }
}
