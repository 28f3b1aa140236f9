/*
 * Builds the operational-check activity with no subtask, so BuildTask returns null. The activity
 * gets the shared status update service.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class CheckMicroscopeOperationalActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CheckMicroscopeOperationalActivity(TomoActivityServices.StatusUpdateService);
        }
    }
}
