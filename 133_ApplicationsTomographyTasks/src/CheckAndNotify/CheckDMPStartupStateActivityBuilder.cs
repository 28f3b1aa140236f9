/*
 * Creates the DMP startup check with no underlying task, passing the services object plus the DMP
 * and status services taken from it.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckDMPStartupStateActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckDMPStartupStateActivity(TomoActivityServices, TomoActivityData, TomoActivityServices.DMPService, TomoActivityServices.StatusUpdateService);
        }
    }
}
