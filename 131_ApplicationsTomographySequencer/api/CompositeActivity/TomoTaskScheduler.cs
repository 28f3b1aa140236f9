// Added: the scheduler of the tilt series' steps, written from the activities that schedule on it.
using System;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Sequencer.CompositeActivity
{
    /// <summary>
    /// Runs each scheduled step at once on the sequence's thread, in the order scheduled: a step
    /// that waits for the others (WaitForAll, FinalizeImageFile) finds them done.
    /// </summary>
    public class TomoTaskScheduler : ITomoTaskScheduler
    {
        private static readonly LogMessage Log = new LogMessage("Tomography.Sequencer", typeof(TomoTaskScheduler));

        public void ScheduleDecorated(IActivityBuilderController builderController, string description,
            ParallelizationType parallelization, Action action, ITask dependentTasks = null)
        {
            Log.Developer2.Information(nameof(ScheduleDecorated), $"{description} ({parallelization}).");
            action();
        }
    }
}
