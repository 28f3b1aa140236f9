/*
 * Pairs a new CloseColumnValvesTask with the activity. The `as` cast passes null if BuildActivity
 * receives a task that does not implement ICloseColumnValvesTask.
 */
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class CloseColumnValvesActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new CloseColumnValvesTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CloseColumnValvesActivity(
                TomoActivityData,
                task as ICloseColumnValvesTask);
        }
    }
}
