/*
 * Exposes a boolean object model parameter as IPurgeRecommendation, adding no behaviour beyond
 * ObjectModelParameterBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class PurgeRecommendation : ObjectModelParameterBoolean, IPurgeRecommendation
    {
        public PurgeRecommendation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
