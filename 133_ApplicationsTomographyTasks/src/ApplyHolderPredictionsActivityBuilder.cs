/*
 * Builds the holder predictions pair. The task receives the low dose server, the focus scale
 * helper and the status update service. The activity receives the tomography data, the task cast
 * to IApplyHolderPredictionsTask, a new ShiftCalculatorFactory and the LowDoseServer from the same
 * services.
 */
using Applications.Tomography.Tasks.Data;

using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class ApplyHolderPredictionsActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            return new ApplyHolderPredictionsTask(TomoActivityServices.LowDoseServer,
                                                  TomoActivityServices.FocusScaleHelper,
                                                  TomoActivityServices.StatusUpdateService);
        }

        public override ITask BuildActivity(ITask task)
        {
            return new ApplyHolderPredictionsActivity(TomoActivityData,
                                                      task as IApplyHolderPredictionsTask,
                                                      new ShiftCalculatorFactory(),
                                                      TomoActivityServices.LowDoseServer);
        }
    }
}
