using System;
using System.Threading.Tasks;

namespace CameraOffloadService.Proxies.Helpers
{
    /// <summary>
    /// Starts a job at the camera offload service and answers its model as the service holds it. With
    /// <c>blockUntilScheduled</c>, a start that the service refuses is tried again until the retry timeout has passed.
    /// </summary>
    public abstract class JobScheduler<TStart, TStop, TModel> where TStart : class where TStop : class where TModel : class
    {
        private readonly Func<TStart, Task<TStart>> start;
        private readonly Func<TStart, string> idOf;
        private readonly Func<string, Task<TModel>> get;
        private readonly Func<string, TStop, Task> stop;

        protected JobScheduler(Func<TStart, Task<TStart>> start, Func<TStart, string> idOf, Func<string, Task<TModel>> get,
                               Func<string, TStop, Task> stop = null)
        {
            this.start = start;
            this.idOf = idOf;
            this.get = get;
            this.stop = stop;
        }

        public async Task<TModel> StartJobAsync(TStart startJobParameters, bool blockUntilScheduled = false, TimeSpan retryTimeout = default,
                                                bool taskCompletedWhenScheduled = false)
        {
            var deadline = DateTime.UtcNow + retryTimeout;
            while (true)
            {
                try
                {
                    return await get(idOf(await start(startJobParameters)));
                }
                catch (Exception) when (blockUntilScheduled && DateTime.UtcNow < deadline)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(500));
                }
            }
        }

        public async Task<TModel> StopJobAsync(string id, TStop stopJobParameters, bool blockUntilScheduled = false, bool taskCompletedWhenScheduled = false)
        {
            await stop(id, stopJobParameters);
            return await get(id);
        }

        /// <summary>The jobs are read from the service on each call, so there is nothing to refresh.</summary>
        public void Refresh()
        {
        }

        public Task RefreshAsync() => Task.CompletedTask;
    }
}
