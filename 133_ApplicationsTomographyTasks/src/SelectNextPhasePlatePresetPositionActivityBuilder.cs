/*
 * Pairs a SelectNextPhasePlatePositionTask, built around a new preset-position subtask and the
 * shared config helper, with the activity that runs it. BuildActivity casts the task it receives
 * to the task interface.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SelectNextPhasePlatePresetPositionActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new SelectNextPhasePlatePositionTask(new SelectNextPhasePlatePresetPositionTask(), TomoActivityServices.ConfigHelper);
        }

        public override ITask BuildActivity(ITask task)
        {
            return new SelectNextPhasePlatePresetPositionActivity(task as ISelectNextPhasePlatePositionTask);
        }
    }
}
