/*
 * Exposes an object-model action as IRunSampleSelectActions; starting it and tracking its state
 * come entirely from ObjectModelAction.
 */
using Rendario.Applications.SAL;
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
