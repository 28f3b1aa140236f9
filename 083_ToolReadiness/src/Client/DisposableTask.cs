/*
 * Ties a running task to the cancellation source that stops it. Disposing cancels the source,
 * waits a bounded time for the task to end, logs any failure from that wait, and then releases the
 * source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace ToolReadiness.Client
{
    internal sealed class DisposableTask : IDisposable
    {
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly TimeSpan _timeout;
        private readonly Task _task;

        private readonly ILogger _logger;

        public DisposableTask(Task task, CancellationTokenSource cts, TimeSpan timeout, ILogger logger)
        {
            _task = task;
            _cancellationTokenSource = cts;
            _timeout = timeout;
            _logger = logger;
        }

        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            try
            {
                // Wait returns false on timeout without throwing. A task that faulted or was
                // cancelled throws here instead, and that exception is logged rather than
                // rethrown.
                _task.Wait(_timeout);
            }
            catch (Exception ex)
            {
                _logger.LogError("Error disposing task: " + ex);
            }

            _cancellationTokenSource.Dispose();
        }
    }
}
