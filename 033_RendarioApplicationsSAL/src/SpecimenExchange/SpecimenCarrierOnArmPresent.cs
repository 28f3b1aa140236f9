/*
 * Binds a boolean object-model parameter to ISpecimenCarrierOnArmPresent, which OMObjectLoadLock
 * holds through a property with a private setter.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// SAL-implementation for ISpecimenCarrierOnArmPresent
    /// </summary>
    internal class SpecimenCarrierOnArmPresent : ObjectModelParameterBoolean, ISpecimenCarrierOnArmPresent
    {
        public SpecimenCarrierOnArmPresent(ISessionInformation sessionInfo, string objectName)
                  : base(sessionInfo, objectName)
        {
        }
    }
}
