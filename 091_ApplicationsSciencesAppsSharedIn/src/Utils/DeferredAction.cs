using System;
using System.Threading;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    /// <summary>
    /// Runs an action once a delay has passed since the last call of <see cref="Defer"/>; each call restarts the delay.
    /// Disposing cancels a pending run.
    /// </summary>
    public sealed class DeferredAction : IDisposable
    {
        private readonly Timer timer;

        public DeferredAction(Action action, TimeSpan delay)
        {
            Delay = delay;
            timer = new Timer(_ => action(), null, Timeout.Infinite, Timeout.Infinite);
        }

        public TimeSpan Delay { get; }

        public void Defer()
        {
            timer.Change(Delay, Timeout.InfiniteTimeSpan);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
