/*
 * Exposes an integer object model parameter as IPurgeDuration, adding no behaviour beyond
 * ObjectModelParameterInteger.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class PurgeDuration : ObjectModelParameterInteger, IPurgeDuration
    {
        public PurgeDuration(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
