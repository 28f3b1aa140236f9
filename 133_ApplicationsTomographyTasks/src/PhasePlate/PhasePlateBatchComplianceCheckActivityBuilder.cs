// Added: the builder of the batch preparation's phase plate compliance check, written from its caller (131's
// BatchPreparationRecipeBuilder, which runs it before the phase plate start-up check when the phase plate is available).
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.PhasePlate
{
    public class PhasePlateBatchComplianceCheckActivityBuilder : ActivityBuilderBase
    {
        /// <summary>
        /// The check reads the batch's positions only, so no task is built.
        /// </summary>
        public override ITask BuildTask()
        {
            return null;
        }

        public override ITask BuildActivity(ITask task)
        {
            return new PhasePlateBatchComplianceCheckActivity(TomoActivityData.BatchParameters,
                TomoActivityData.SessionParameters,
                TomoActivityServices.StatusUpdateService);
        }
    }
}
