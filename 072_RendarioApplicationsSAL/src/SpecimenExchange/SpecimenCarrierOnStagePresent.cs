using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    ///<summary>
    /// Wrapper to keep the original OM name for specimen carrier on stage.
    ///</summary>
    internal class SpecimenCarrierOnStagePresent : ObjectModelParameterBoolean, ISpecimenCarrierOnStagePresent
    {
        /// <summary>
        /// Boolean parameter that keeps the object-model name for the carrier on the stage.
        /// </summary>
        public SpecimenCarrierOnStagePresent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
