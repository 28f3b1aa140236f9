/*
 * Declares a queue of synchronous actions and asynchronous functions, each enqueue returning a
 * Task and taking a nonBlocking flag. It has events for queuing, completion, failure and waiting,
 * a timed Wait, an idle check, and calls that rethrow or clear the last task's exception.
 */
using System;
using System.Threading.Tasks;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="TaskQueue"/>, as its callers use it.</summary>
    public interface ITaskQueue
    {
        event Action TaskQueued;
        event Action TaskCompleted;
        event Action<Exception> TaskFailed;
        event Action QueueWaiting;
        bool IsIdle();
        Task Enqueue(Action action, bool nonBlocking = false);
        Task EnqueueAsync(Func<Task> function, bool nonBlocking = false);
        bool Wait(TimeSpan timeSpan);
        void ThrowIfPreviousTaskFailed();
        void ResetLastTaskException();
    }
}
