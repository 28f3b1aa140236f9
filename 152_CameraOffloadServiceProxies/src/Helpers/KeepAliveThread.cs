using System;
using System.Threading;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.Proxies;

namespace CameraOffloadService.Proxies.Helpers
{
    /// <summary>
    /// Keeps a run of the camera offload service alive: sends a keep-alive message at each interval while started, and
    /// at once on a trigger; a message that fails raises KeepAliveFailed with the run and the time.
    /// </summary>
    public abstract class KeepAliveThread : IKeepAliveThread, IKeepAliveThreadEvents, IDisposable
    {
        private readonly Func<string, KeepAliveMessage, Task> keepAlive;
        private readonly TimeSpan interval;
        private readonly Timer timer;
        private string runId;

        protected KeepAliveThread(Func<string, KeepAliveMessage, Task> keepAlive, TimeSpan interval)
        {
            this.keepAlive = keepAlive;
            this.interval = interval;
            timer = new Timer(_ => Trigger(), null, Timeout.Infinite, Timeout.Infinite);
        }

        public event Action<(string, DateTime)> KeepAliveFailed;

        public IKeepAliveThreadEvents Events => this;

        public void Start(string runId)
        {
            this.runId = runId;
            timer.Change(interval, interval);
        }

        public void Trigger()
        {
            var id = runId;
            if (id == null)
            {
                return;
            }

            keepAlive(id, new KeepAliveMessage { SendTimestampInUtc = DateTime.UtcNow }).ContinueWith(
                task => KeepAliveFailed?.Invoke((id, DateTime.UtcNow)), TaskContinuationOptions.OnlyOnFaulted);
        }

        public void Stop()
        {
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            runId = null;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
