using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace Raldano.Rpc
{
    /// <summary>
    /// Disables the synchronization context during a synchronous scope in
    /// asynchronous code, so that synchronous operations never try to resume
    /// asynchronous execution on the same thread when asynchronous operations
    /// complete, which would otherwise lead to a deadlock.
    /// </summary>
    internal class AsyncEnvelope : System.IDisposable
    {
        /// <summary>
        /// The saved synchronization context.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncEnvelope"/> class.
        /// </summary>
        public AsyncEnvelope()
        {
            // Save the current synchronization context.
            this.synchronizationContext = SynchronizationContext.Current;

            // Disable the synchronization context for the duration of this envelope.
            SynchronizationContext.SetSynchronizationContext(null);
        }

        /// <summary>
        /// Disposes the <see cref="AsyncEnvelope"/> class.
        /// </summary>
        public void Dispose()
        {
            // Restore the current synchronization context, so that following asynchronous
            // operations may resume their execution in the caller thread.
            SynchronizationContext.SetSynchronizationContext(this.synchronizationContext);
        }
    }

    /// <summary>
    /// Extensions <see cref="Task"/> and  <see cref="Task{TResult}"/> enabling
    /// to manage synchronous and asynchronous execution of client calls.
    /// </summary>
    internal static class AsyncEnvelopeExtensions
    {
        /// <summary>
        /// Completes the specified task in a synchronous way.
        /// </summary>
        /// <param name="task">The task to be completed.</param>
        /// <param name="asyncEnvelope">Defines the synchronous scope.</param>
        public static void Complete(this Task task, AsyncEnvelope asyncEnvelope)
        {
            // The envelope parameter is not read here; it only forces the caller to hold an
            // envelope, so the context is already cleared and the blocking wait cannot deadlock on
            // a continuation posted back to this thread.
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Completes the specified task in a synchronous way.
        /// </summary>
        /// <typeparam name="T">Specifies the result type.</typeparam>
        /// <param name="task">The task to be completed.</param>
        /// <param name="asyncEnvelope">Defines the synchronous scope.</param>
        /// <returns>The task result.</returns>
        public static T Complete<T>(this Task<T> task, AsyncEnvelope asyncEnvelope)
        {
            // Blocks until the task ends and rethrows its first exception unwrapped, not as an
            // AggregateException, because GetResult is used instead of Result or Wait.
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Completes the specified awaitable disposable in a synchronous way.
        /// </summary>
        /// <typeparam name="T">Specifies the awaitable result type.</typeparam>
        /// <param name="awaitableDisposable">The awaitable to be completed.</param>
        /// <param name="asyncEnvelope">Defines the synchronous scope.</param>
        /// <returns>The awaitable result.</returns>
        public static T Complete<T>(this AwaitableDisposable<T> awaitableDisposable, AsyncEnvelope asyncEnvelope)
            where T : System.IDisposable
        {
            // Same blocking wait for a Nito.AsyncEx awaitable such as a lock acquisition; the
            // caller owns the returned disposable and must dispose it to release what it holds.
            return awaitableDisposable.GetAwaiter().GetResult();
        }
    }
}
