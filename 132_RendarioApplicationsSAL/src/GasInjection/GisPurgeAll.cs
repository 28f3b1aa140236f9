/*
 * Exposes an object model action as IGisPurgeAll; all behaviour comes from ObjectModelAction bound
 * to the given name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisPurgeAll : ObjectModelAction, IGisPurgeAll
    {
        public GisPurgeAll(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
