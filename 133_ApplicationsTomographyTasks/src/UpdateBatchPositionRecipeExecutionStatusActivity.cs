/*
 * Copies a recipe execution status chosen by the caller into the shared batch parameters.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class UpdateBatchPositionRecipeExecutionStatusActivity : ITask
    {
        private readonly ITomoActivityData _tomoActivityData;

        public UpdateBatchPositionRecipeExecutionStatusActivity(ITomoActivityData tomoActivityData)
        {
            _tomoActivityData = tomoActivityData;
        }

        /// <summary>
        /// Must be set before Execute; it is nullable so that an unset value can be detected.
        /// </summary>
        public BatchPositionRecipeExecutionStatus? BatchPositionRecipeExecutionStatus { get; set; }

        public void Execute()
        {
            // With no status set, Execute throws ArgumentNullException before assigning anything,
            // so the current status in the batch parameters stays unchanged.
            _tomoActivityData.BatchParameters.CurrentBatchPositionRecipeExecutionStatus =
                BatchPositionRecipeExecutionStatus ??
                throw new System.ArgumentNullException(nameof(BatchPositionRecipeExecutionStatus));
        }
    }

    public class UpdateBatchPositionRecipeExecutionStatusActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            // No inner task is needed.
            return null;
        }
        
        public override ITask BuildActivity(ITask task)
        {
            return new UpdateBatchPositionRecipeExecutionStatusActivity(TomoActivityData);
        }
    }
}
