/*
 * Exposes a gas injection purge as an object-model action; all of its behavior comes from
 * ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisPurge : ObjectModelAction, IGisPurge
    {
        public GisPurge(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
