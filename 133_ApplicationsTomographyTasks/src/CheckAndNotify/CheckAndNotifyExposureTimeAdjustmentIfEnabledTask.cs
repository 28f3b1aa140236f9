/*
 * When exposure-time adjustment is enabled, shows a notification with the intensity ratio
 * formatted into a resource string; when disabled it shows nothing. CheckExecutionStatus runs
 * afterwards in both cases.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckAndNotifyExposureTimeAdjustmentIfEnabledTask :
        ControllableCompositeTask,
        ICheckAndNotifyExposureTimeAdjustmentIfEnabledTask
    {
        public bool ExposureTimeAdjustEnabled { get; set; }

        public double IntensityRatio { get; set; }

        protected override void OnExecute()
        {
            CheckAndNotifyExposureTimeAdjustmentIfEnabled();
            CheckExecutionStatus();
        }

        private void CheckAndNotifyExposureTimeAdjustmentIfEnabled()
        {
            if (ExposureTimeAdjustEnabled)
            {
                ShowMessage(String.Format(Resources.TiltSeriesStartUpCheckExposureTimeAdjustNotification, IntensityRatio));
            }
        }
    }
}
