/*
 * Builds the alpha backlash pair. The inner task wraps a new MoveStageTask that is given a null
 * IDelayTask, and the activity receives the tomography data, the services and that task.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class ApplyBacklashActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new ApplyAlphaBacklashTask(new MoveStageTask((IDelayTask)null));
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ApplyAlphaBacklashActivity(
                TomoActivityData,
                TomoActivityServices,
                task as IApplyAlphaBacklashTask);
        }
    }
}
