/*
 * When distributed dose is enabled, shows a notification with the distributed-dose factor
 * formatted into a resource string; otherwise it shows nothing. Both properties are set by the
 * activity before Execute, and CheckExecutionStatus runs afterwards in either case.
 */
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    public class CheckAndNotifyDistributedDoseIfEnabledTask : 
        ControllableCompositeTask, 
        ICheckAndNotifyDistributedDoseIfEnabledTask
    {
        public bool DistributedDoseEnabled { get; set; }

        public double DistributedDoseFactor { get; set; }

        protected override void OnExecute()
        {
            CheckAndNotifyDistributedDoseIfEnabled();
            CheckExecutionStatus();
        }

        private void CheckAndNotifyDistributedDoseIfEnabled()
        {
            if (DistributedDoseEnabled)
            {
                ShowMessage(String.Format(Resources.TiltSeriesStartUpCheckDistributeDoseNotification, DistributedDoseFactor));
            }
        }
    }
}
