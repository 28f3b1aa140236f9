/*
 * Exposes the object model action named by objectName through IGisPurge; all of its behavior comes
 * from the ObjectModelAction base.
 */
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    internal class GisPurge:ObjectModelAction, Rendario.Applications.SAL.GasInjection.IGisPurge
    {
        public GisPurge(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName)
        {

        }


    }
}
