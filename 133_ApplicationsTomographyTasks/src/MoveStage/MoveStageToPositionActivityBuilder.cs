/*
 * Builds the stage move step: a MoveStageTask and the activity that configures it.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.MoveStage
{
    public class MoveStageToPositionActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // Created with a null argument; the activity sets the target, mask and flags before
            // each run.
            return new MoveStageTask(null);
        }

        public override ITask BuildActivity(ITask task)
        {
            // The `as` cast yields null for a task of another type, and the activity constructor
            // then throws ArgumentNullException.
            return new MoveStageToPositionActivity(TomoActivityData, task as IMoveStageTask, TomoActivityServices.StatusUpdateService, TomoActivityServices.AlignmentTransformationApplier);
        }
    }
}
