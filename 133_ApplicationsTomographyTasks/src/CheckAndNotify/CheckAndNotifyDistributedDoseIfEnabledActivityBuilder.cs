/*
 * Pairs the distributed-dose check task with its activity. BuildTask creates the task, and
 * BuildActivity wraps a given task together with the shared tomography activity data.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckAndNotifyDistributedDoseIfEnabledActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new CheckAndNotifyDistributedDoseIfEnabledTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            // The `as` cast yields null when the given task does not implement the
            // distributed-dose task interface.
            return new CheckAndNotifyDistributedDoseIfEnabledActivity(TomoActivityData, 
                                                                      task as ICheckAndNotifyDistributedDoseIfEnabledTask);
        }
    }
}
