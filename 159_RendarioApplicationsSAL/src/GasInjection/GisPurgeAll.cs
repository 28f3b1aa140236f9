/*
 * Exposes the object model action named by objectName through IGisPurgeAll; all of its behavior
 * comes from the ObjectModelAction base.
 */
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    internal class GisPurgeAll : ObjectModelAction, Rendario.Applications.SAL.GasInjection.IGisPurgeAll
    {
        public GisPurgeAll(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName)
        {
        }
    }
}
