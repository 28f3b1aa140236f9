/*
 * Binds a boolean object-model parameter to ISpecimenCarrierOnStagePresent, inheriting all value
 * handling from the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class SpecimenCarrierOnStagePresent : ObjectModelParameterBoolean, ISpecimenCarrierOnStagePresent
    {
        public SpecimenCarrierOnStagePresent(ISessionInformation sessionInfo, string objectName)
                  : base(sessionInfo, objectName)
        {
        }

    }
}
