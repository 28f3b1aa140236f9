/*
 * Turns the dose parameters into the exposure-time check task's inputs and runs it. Adjustment
 * counts as enabled whenever an algorithm other than the enum's default is selected, and the
 * intensity ratio is passed along for the message.
 */
using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    [Description("Check and notify if exposure time adjustment is enabled")]
    public class CheckAndNotifyExposureTimeAdjustmentIfEnabledActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ICheckAndNotifyExposureTimeAdjustmentIfEnabledTask _task;

        public CheckAndNotifyExposureTimeAdjustmentIfEnabledActivity(ITomoActivityData activityData,
                                                                     ICheckAndNotifyExposureTimeAdjustmentIfEnabledTask task)
        {
            _activityData = activityData;
            _task = task;
        }

        public void Execute()
        {
            PrepareTask();
            _task.Execute();
        }

        private void PrepareTask()
        {
            // The default value of AdjustExposureTimeType is treated as off; any other member,
            // including one added later, switches the notification on.
            _task.ExposureTimeAdjustEnabled = _activityData.DoseParameters.AdjustExposureTimeType != default(AdjustExposureTimeAlgorithm);
            _task.IntensityRatio = _activityData.DoseParameters.IntensityRatio;
        }
    }
}
