/*
 * Exposes an integer object model parameter as IPurgeWaitInterval, adding no behaviour beyond
 * ObjectModelParameterInteger.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class PurgeWaitInterval : ObjectModelParameterInteger, IPurgeWaitInterval
    {
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
