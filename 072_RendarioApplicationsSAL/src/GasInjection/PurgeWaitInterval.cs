/*
 * An integer object-model parameter for the purge wait interval, adding only IPurgeWaitInterval to
 * the inherited behavior.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class PurgeWaitInterval : ObjectModelParameterInteger, IPurgeWaitInterval
    {
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
