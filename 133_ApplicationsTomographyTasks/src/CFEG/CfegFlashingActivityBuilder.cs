/*
 * Builds the FEG flashing task through the common task factory, allowing high-temperature flashing
 * only when the configuration helper permits it. The task is then wrapped in a CFEG flashing
 * activity together with the flashing data and the instrument's source.
 */
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CFEG
{
    public class CfegFlashingActivityBuilder : ActivityBuilderBase
    {
        public override ITask BuildTask()
        {
            var isFlashingWithHighTempAllowed = TomoActivityServices.ConfigHelper.IsHighTempFlashingAllowed();

            // The factory is given the acquire-image task factory from the activity services.
            var taskFactory = new Rendario.Applications.Common.Tasks.TaskFactory(TomoActivityServices.AcquireImageTaskFactory);

            // Progress is reported through a ReportingService wrapped around the status update
            // service.
            return taskFactory.CreateFegFlashingTask(isFlashingWithHighTempAllowed, new ReportingService(TomoActivityServices.StatusUpdateService));
        }

        public override ITask BuildActivity(ITask task)
        {
            return new CfegFlashingActivity(task as IFegFlashingTask, TomoActivityData.FlashingData, OmpFactory.Instrument.Column.Source);
        }
    }
}
