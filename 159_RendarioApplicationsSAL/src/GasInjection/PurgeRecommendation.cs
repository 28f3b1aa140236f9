/*
 * Exposes the boolean object model parameter named by objectName through IPurgeRecommendation;
 * reading and writing come entirely from the ObjectModelParameterBoolean base.
 */
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    internal class PurgeRecommendation : ObjectModelParameterBoolean, Rendario.Applications.SAL.GasInjection.IPurgeRecommendation
    {
        public PurgeRecommendation(ISessionInformation sessionInfo, string objectName): base(sessionInfo, objectName)
        {
        }
    }
}
