/*
 * Exposes the integer object model parameter named by objectName through IPurgeWaitInterval;
 * reading and writing come entirely from the ObjectModelParameterInteger base.
 */
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    internal class PurgeWaitInterval : ObjectModelParameterInteger, Rendario.Applications.SAL.GasInjection.IPurgeWaitInterval
    {
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
