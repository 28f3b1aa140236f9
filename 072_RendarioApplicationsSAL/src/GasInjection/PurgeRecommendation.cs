/*
 * A boolean object-model parameter for the purge recommendation flag, adding only
 * IPurgeRecommendation to the inherited behavior.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class PurgeRecommendation : ObjectModelParameterBoolean, IPurgeRecommendation
    {
        public PurgeRecommendation(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
