/*
 * Runs queued work one item after another by chaining each new item onto the current tail task
 * with ContinueWith. A counter caps how many items may be pending at once. When the cap is
 * reached, enqueueing blocks the caller on Wait before the new item is added. Failures are caught
 * inside each continuation, stored, and raised through TaskFailed; callers see them only through
 * ThrowIfPreviousTaskFailed. A non-blocking item still runs after the current tail but does not
 * become the new tail, so later items, IsIdle and Wait do not wait for it.
 */
using System;
using System.Threading.Tasks;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <inheritdoc />
public sealed class TaskQueue : ITaskQueue
{
    private static ILogMessage Log { get; } = new LogMessage("SciencesAppsShared", typeof(TaskQueue));

    /// <inheritdoc />
    public event Action TaskQueued = () => { };
    /// <inheritdoc />
    public event Action TaskCompleted = () => { };
    /// <inheritdoc />
    public event Action<Exception> TaskFailed = c => { };
    /// <inheritdoc />
    public event Action QueueWaiting = () => { };

    private object Synchronization { get; } = new object();
    /// <summary>
    /// Tail of the chain. It starts completed, so the first queued item can run at once.
    /// </summary>
    private Task LastTask { get; set; } = Task.CompletedTask;
    private int TaskLimit { get; }
    /// <summary>
    /// Incremented under the lock when an item is queued and decremented in the continuation's
    /// finally block. The count therefore drops whether the item succeeds or fails.
    /// </summary>
    private int _taskCount;
    /// <summary>
    /// Holds only one failure. A later failure overwrites an earlier one that has not been read
    /// yet.
    /// </summary>
    private Exception TaskException { get; set; }

    /// <inheritdoc />
    public TaskQueue(int taskLimit)
    {
        // A limit of zero or below would leave no free slot, so it is rejected.
        if (taskLimit <= 0)
            throw new ArgumentOutOfRangeException(nameof(taskLimit));

        TaskLimit = taskLimit;
    }

    /// <inheritdoc />
    public bool IsIdle()
    {
        lock (Synchronization)
            return LastTask.IsCompleted;
    }

    /// <inheritdoc />
    public Task Enqueue(Action action, bool nonBlocking = false)
    {
        if (action == null)
            throw new ArgumentNullException(nameof(action));

        return EnqueueAsync(() =>
        {
            action.Invoke();
            return Task.CompletedTask;
        }, nonBlocking);
    }

    /// <inheritdoc />
    public Task EnqueueAsync(Func<Task> function, bool nonBlocking = false)
    {
        if (function == null)
            throw new ArgumentNullException(nameof(function));

        bool taskLimitReached = false;
        lock (Synchronization)
        {
            if (_taskCount >= TaskLimit)
                taskLimitReached = true;
        }

        if (taskLimitReached)
        {
            Log.Developer2.Information("Maximum number of concurrent images sent reached. Now waiting for a free slot.");
            // Waits on the tail, which finishes only after every blocking item queued before it.
            // The bool returned by Wait is not checked, so the item is queued even if this wait
            // timed out.
            Wait(TimeSpan.FromHours(1));
            Log.Developer2.Information("Done waiting for free image queue slot.");
        }

        Task nextTask;
        lock (Synchronization)
        {
            // ContinueWith with default options runs whatever state the previous task ended in, so
            // one failed item does not stop the items queued after it.
            nextTask = LastTask.ContinueWith(_ =>
            {
                try
                {
                    // GetAwaiter().GetResult() blocks this thread until the async function
                    // finishes and rethrows the function's own exception rather than wrapping it.
                    function.Invoke().GetAwaiter().GetResult();
                    TaskCompleted.Invoke();
                }
                catch (AggregateException aggregateException)
                {
                    lock (Synchronization)
                        TaskException = aggregateException.InnerException;
                    TaskFailed.Invoke(aggregateException.InnerException);
                }
                catch (Exception ex)
                {
                    lock (Synchronization)
                        TaskException = ex;
                    TaskFailed.Invoke(ex);
                }
                finally
                {
                    lock (Synchronization)
                        _taskCount--;
                }
            });
            // Incremented while the lock is still held. The continuation's decrement also needs
            // this lock, so it cannot run before this increment.
            _taskCount++;
            if (!nonBlocking)
                LastTask = nextTask;
        }

        TaskQueued.Invoke();
        return nextTask;
    }

    /// <inheritdoc />
    public bool Wait(TimeSpan timeSpan)
    {

        try
        {
            Log.Developer2.Information("Waiting on TaskQueue Started.");
            QueueWaiting.Invoke();
            Task lastTask;
            lock (Synchronization)
                lastTask = LastTask;
            // Waits only on the tail captured under the lock, so items queued after this point are
            // not included. If the tail throws, the catch below returns false.
            if (lastTask.Wait(timeSpan))
                return true;

            Log.Developer2.Error("Waiting on TaskQueue timed out.");
            return false;
        }
        catch (Exception ex)
        {
            Log.Developer2.Error($"Error while Waiting on TaskQueue.{Environment.NewLine}{ex}");
            return false;
        }
        finally
        {
            Log.Developer2.Information("Waiting on TaskQueue Completed.");
        }
    }

    /// <inheritdoc />
    public void ThrowIfPreviousTaskFailed()
    {
        Exception exception;
        lock (Synchronization)
        {
            // Reading and clearing the failure under one lock means each stored exception is
            // thrown at most once.
            exception = TaskException;
            TaskException = null;
        }

        if (exception != null)
            throw exception;
    }

    /// <inheritdoc />
    public void ResetLastTaskException()
    {
        lock (Synchronization)
            TaskException = null;
    }
}
