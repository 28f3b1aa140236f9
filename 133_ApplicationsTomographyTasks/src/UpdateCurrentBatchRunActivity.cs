/*
 * Advances the batch run counter by one and then has the tilt scheme update its batch run.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class UpdateCurrentBatchRunActivity : ITask
    {
        private readonly ITomoActivityData _tomoActivityData;

        public UpdateCurrentBatchRunActivity(ITomoActivityData tomoActivityData)
        {
            _tomoActivityData = tomoActivityData;
        }

        public void Execute()
        {
            _tomoActivityData.BatchParameters.SetCurrentBatchRun(_tomoActivityData.BatchParameters.CurrentBatchRun + 1);
            // Called after the increment. The angle passed is the stored alpha of the current
            // batch position, not the live stage angle.
            _tomoActivityData.TiltSchemeParameters.UpdateBatchRun(_tomoActivityData.BatchParameters.CurrentBatchPosition.StagePosition.A);
        }
    }

    public class UpdateCurrentBatchRunActivityBuilder : ActivityBuilderBase
    {

        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new UpdateCurrentBatchRunActivity(TomoActivityData);
        }
    }
}
