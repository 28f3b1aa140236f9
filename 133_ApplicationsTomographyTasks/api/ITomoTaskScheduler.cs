// Added: the scheduler of the tilt series' steps, written from the activities that schedule on it.
using System;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.TaskScheduling
{
    public interface ITomoTaskScheduler
    {
        /// <summary>
        /// Schedules one step of an activity: the action runs under the given parallelization
        /// flags, and the task (when given) is the one that the builder controller pauses and stops.
        /// </summary>
        void ScheduleDecorated(IActivityBuilderController builderController, string description,
            ParallelizationType parallelization, Action action, ITask dependentTasks = null);
    }
}
