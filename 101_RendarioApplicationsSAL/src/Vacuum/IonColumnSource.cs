using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Implementation of WCP ion column compartment source
    /// </summary>
    internal class IonColumnSource : VacuumCompartment, IIonColumnSourceCompartement
    {
        /// <summary>
        /// Ion column source sub-compartment, created by IonColumnVacuumCompartment under
        /// ".Source".
        /// </summary>
        public IonColumnSource(ISessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName)
        {}
    }
}
