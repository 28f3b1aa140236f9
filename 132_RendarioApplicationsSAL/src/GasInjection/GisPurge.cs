/*
 * Exposes an object model action as IGisPurge; all behaviour comes from ObjectModelAction bound to
 * the given name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    internal class GisPurge : ObjectModelAction, IGisPurge
    {
        public GisPurge(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
