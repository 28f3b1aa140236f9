// Added: the synchronization step that SynchronizationActivityBuilder builds, written from its builder and the scheduler's
// flags: scheduled to wait for all parallel work, so that the steps after it start together.
using System.ComponentModel;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TaskScheduling
{
    [Description("Synchronize")]
    public class SynchronizationActivity : ICustomScheduleTask
    {
        /// <summary>
        /// Run on its own, nothing runs beside it, so there is nothing to wait for.
        /// </summary>
        public void Execute()
        {
        }

        public void Schedule(ITomoTaskScheduler scheduler, IActivityBuilderController builderController)
        {
            scheduler.ScheduleDecorated(builderController, "Synchronization", ParallelizationType.ScheduleThread | ParallelizationType.WaitForAll, Execute);
        }
    }
}
