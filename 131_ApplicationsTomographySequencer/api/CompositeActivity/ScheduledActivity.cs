// Added: runs an activity that schedules its own steps (ICustomScheduleTask) through the tilt series' scheduler,
// written from those activities.
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    internal class ScheduledActivity : INonFunctionalCompositeActivity, IActivityBuilderController
    {
        private readonly ITomoTaskScheduler _scheduler;

        public ITask Activity { get; }

        internal ScheduledActivity(ICustomScheduleTask activity, ITomoTaskScheduler scheduler)
        {
            Activity = activity;
            _scheduler = scheduler;
        }

        public void Execute()
        {
            ((ICustomScheduleTask)Activity).Schedule(_scheduler, this);
        }
    }
}
