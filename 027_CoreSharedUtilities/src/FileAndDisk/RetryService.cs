/*
 * Runs file opens, creates, reads and writes through one retry loop that repeats a failed
 * operation after a fixed delay until it succeeds, is cancelled or goes past the configured retry
 * limit. Each public method wraps its blocking stream call in Task.Run and passes it to RetryAsync
 * as a factory, so every attempt makes a fresh call.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Shared.Utilities.Interfaces.FileAndDisk;

namespace Core.Shared.Utilities.FileAndDisk
{
    public sealed class RetryService : IRetryService, ITestRetryService
    {
        private FileCopyConfiguration Configuration
        {
            get;
        }

        /// <summary>
        /// Runs before every retry delay when set; it can only be assigned through the
        /// ITestRetryService implementation at the end of the class.
        /// </summary>
        private Action PreRetryDelayAction
        {
            get; set;
        }

        public RetryService(FileCopyConfiguration configuration)
        {
            Configuration = configuration;
        }

        /// <summary>
        /// Each attempt builds a new read-only FileStream with the configured source share mode.
        /// </summary>
        public async Task<Stream> OpenAsync(string path, CancellationToken cancellationToken)
        {
            return await RetryAsync(() => Task.Run(() => new FileStream(
                path,
                FileMode.Open,
                FileAccess.Read,
                Configuration.SourceShareMode), cancellationToken), cancellationToken);
        }

        public async Task<Stream> CreateAsync(string path, CancellationToken cancellationToken)
        {
            return await RetryAsync(() => Task.Run(() => new FileStream(
                path,
                FileMode.Create,
                FileAccess.Write,
                Configuration.DestinationShareMode), cancellationToken), cancellationToken);
        }

        public async Task<int> ReadAsync(Stream input, byte[] buffer, CancellationToken cancellationToken)
        {
            return await RetryAsync(() => Task.Run(() => input.Read(buffer, 0, buffer.Length), cancellationToken), cancellationToken);
        }

        /// <summary>
        /// The count is returned only so the write fits the Func&lt;Task&lt;T&gt;&gt; shape that
        /// RetryAsync takes.
        /// </summary>
        public async Task WriteAsync(Stream output, byte[] buffer, int count, CancellationToken cancellationToken)
        {
            await RetryAsync(() => Task.Run(() =>
            {
                output.Write(buffer, 0, count);
                return count;
            }, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// With RetryLimit 3 the operation runs at most four times, the first try plus three
        /// retries; the fourth failure makes retryCount 4, which is greater than 3, so
        /// RetryException is thrown carrying that last exception.
        /// </summary>
        private async Task<T> RetryAsync<T>(Func<Task<T>> operation, CancellationToken cancellationToken)
        {
            int retryCount = 0;

            var retryTimeSpan = (int)Configuration.RetryElapsedMilliseconds;

            while (true)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    return await operation();
                }
                catch (OperationCanceledException)
                {
                    // Cancellation, including a Task.Run cancelled through the token, is rethrown
                    // at once and never counted as a retry.
                    throw;
                }
                catch (Exception exception)
                {
                    if (++retryCount > Configuration.RetryLimit)
                    {
                        throw new RetryException("Retry operation limit reached.", exception);
                    }

                    PreRetryDelayAction?.Invoke();

                    // This await is outside the try, so a cancellation during the wait leaves the
                    // method with its exception instead of looping again.
                    await Task.Delay(retryTimeSpan, cancellationToken);
                }
            }
        }

        Action ITestRetryService.PreRetryDelayAction
        {
            get => PreRetryDelayAction;
            set => PreRetryDelayAction = value;
        }
    }
}
