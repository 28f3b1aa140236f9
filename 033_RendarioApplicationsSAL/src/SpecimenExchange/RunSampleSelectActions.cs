/*
 * Binds an object-model action to IRunSampleSelectActions. Starting and startability come from
 * ObjectModelAction, with no hint attached.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class RunSampleSelectActions : ObjectModelAction, IRunSampleSelectActions
    {
        public RunSampleSelectActions(ISessionInformation sessionInfo, string objectName)
                   : base(sessionInfo, objectName)
        {
        }

    }
}
