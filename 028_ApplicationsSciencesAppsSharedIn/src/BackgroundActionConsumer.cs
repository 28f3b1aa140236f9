namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading.Tasks;

    /// <summary>
    /// Enables adding actions to a queue which are executed in a background thread.
    /// </summary>
    public sealed class BackgroundActionConsumer : IDisposable
    {
        /// <summary>
        /// Gets an object ot add actions to a queue. Actions will be executed in a background thread.
        /// </summary>
        private BlockingCollection<Action> Queue { get; } = new BlockingCollection<Action>(new ConcurrentQueue<Action>());

        /// <summary>
        /// Starts completed, so WaitUntilFinished returns at once when Initialize was never called.
        /// </summary>
        private Task runningTask = Task.CompletedTask;

        /// <summary>
        /// Starts executing actions in a queue as soon as they appear.
        /// </summary>
        /// <param name="executeAfterFinished">This action will be executed after the last action in the queue has been executed.</param>
        public void Initialize(Action executeAfterFinished = null)
        {
            this.runningTask = Task.Run(() =>
            {
                // Blocks until an item arrives. The loop ends only after CompleteAdding and an
                // empty queue, so WaitUntilFinished blocks until CompleteAdding is called.
                foreach (Action action in this.Queue.GetConsumingEnumerable())
                {
                    // Null actions are skipped. An exception ends the task and skips
                    // executeAfterFinished, and WaitUntilFinished then rethrows it wrapped in an
                    // AggregateException.
                    action?.Invoke();
                }

                executeAfterFinished?.Invoke();
            });
        }

        /// <summary>
        /// Adds an action to the execute queue.
        /// </summary>
        /// <param name="action">The action to add.</param>
        public void AddAction(Action action) => this.Queue.Add(action);

        /// <summary>
        /// Prevents adding actions further to the queue.
        /// </summary>
        public void CompleteAdding() => this.Queue.CompleteAdding();

        /// <summary>
        /// Pauses the current thread until the execution of all queued actions has finished.
        /// </summary>
        public void WaitUntilFinished() => this.runningTask.Wait();

        /// <inheritdoc />
        public void Dispose() => this.Queue.Dispose();
    }
}
