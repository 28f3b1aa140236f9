/*
 * Copies the distributed-dose switch and factor from the shared tomography activity data into its
 * check-and-notify task, then runs that task. The task itself decides whether a notification is
 * shown.
 */
using System.ComponentModel;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;

namespace Applications.Tomography.Tasks.CheckAndNotify
{
    [Description("Check and notify if distributed dose is enabled")]
    public class CheckAndNotifyDistributedDoseIfEnabledActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ICheckAndNotifyDistributedDoseIfEnabledTask _task;

        public CheckAndNotifyDistributedDoseIfEnabledActivity(ITomoActivityData activityData,
                                                              ICheckAndNotifyDistributedDoseIfEnabledTask task)
        {
            _activityData = activityData;
            _task = task;
        }

        public void Execute()
        {
            // The task reads only the values copied here, so they must be set before Execute. They
            // are plain bool and double copies, so later changes to the activity data are not seen
            // by this run.
            PrepareTask();
            _task.Execute();
        }

        private void PrepareTask()
        {
            _task.DistributedDoseEnabled = _activityData.DoseParameters.DistributeDose.DistributeDoseEnabled;
            _task.DistributedDoseFactor = _activityData.DoseParameters.DistributeDose.DistributeDoseFactor;
        }
    }
}
