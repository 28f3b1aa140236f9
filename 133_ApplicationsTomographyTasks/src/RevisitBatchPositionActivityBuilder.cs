/*
 * Pairs a fresh MoveStageTask with the revisit activity. The task created here is passed into
 * BuildActivity, which casts it to IMoveStageTask and supplies the status and alignment services.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class RevisitBatchPositionActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new MoveStageTask();
        }

        public override ITask BuildActivity(ITask task)
        {
            return new RevisitBatchPositionActivity(TomoActivityData, 
                TomoActivityServices.StatusUpdateService,
                TomoActivityServices.AlignmentTransformationApplier,
                task as IMoveStageTask);
        }
    }
}
