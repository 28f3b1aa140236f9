/*
 * Exposes the integer object model parameter named by objectName through ITimeBeforePurge; reading
 * and writing come entirely from the ObjectModelParameterInteger base.
 */
using System.Diagnostics.CodeAnalysis;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{

    
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class TimeBeforePurge : ObjectModelParameterInteger, Rendario.Applications.SAL.GasInjection.ITimeBeforePurge
    {
        public TimeBeforePurge(ISessionInformation sessionInfo, string objectName):base(sessionInfo, objectName)
        {
        }

        


    }
}
