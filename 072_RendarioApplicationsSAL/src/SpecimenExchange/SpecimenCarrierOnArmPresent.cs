using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    ///<summary>
    /// Wrapper to keep the original OM name for specimen carrier on arm.
    ///</summary>
    internal class SpecimenCarrierOnArmPresent : ObjectModelParameterBoolean, ISpecimenCarrierOnArmPresent
    {
        /// <summary>
        /// Boolean parameter that keeps the object-model name for the carrier on the arm.
        /// </summary>
        public SpecimenCarrierOnArmPresent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
