/*
 * Exposes an integer object model parameter as ITimeBeforePurge, adding no behaviour beyond
 * ObjectModelParameterInteger.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class TimeBeforePurge : ObjectModelParameterInteger, ITimeBeforePurge
    {
        public TimeBeforePurge(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
