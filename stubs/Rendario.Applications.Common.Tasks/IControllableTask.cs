// Stand-in for IControllableTask of the outside Rendario.Applications.Common.Tasks library: a task that can be stopped, paused and resumed while it runs, and tells each change of its state.
using System;

namespace Rendario.Applications.Common.Tasks
{
    public interface IControllableTask : ITask
    {
        event EventHandler<EventArgs<TaskExecutionStatus>> ExecutionStatusChange;

        /// <summary>
        /// The state the task is in now; a task that has not run yet is Unstarted.
        /// </summary>
        TaskExecutionStatus ExecutionStatus { get; }

        void Stop();

        void Pause();

        void Resume();
    }
}
