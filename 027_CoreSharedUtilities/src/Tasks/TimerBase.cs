/*
 * Holds the shared start and stop state of a timer and leaves the actual ticking to subclasses
 * through InternalStart, InternalStop and GetInterval. Start and Stop do nothing once disposed,
 * and Dispose stops a running timer first.
 */
using System;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Interfaces.Tasks;

namespace Core.Shared.Utilities.Tasks
{
    public abstract class TimerBase : DisposableObjectBase, ITimer
    {
        protected abstract TimeSpan GetInterval();

        public TimeSpan Interval => GetInterval();

        public bool IsStarted { get; private set; } = false;

        public DateTime LastTickAtInUTC { get; set; }

        public IDispatcher Dispatcher { get; }
        public DispatcherPriority Priority { get; }
        public string Name { get; }

        protected TimerBase(IDispatcher dispatcher, string name, DispatcherPriority priority)
        {
            Dispatcher = dispatcher;
            Priority = priority;
            Name = name;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            // Stop runs here before base.Dispose; Stop itself returns early whenever IsDisposed is
            // true.
            if (disposing)
            {
                // dispose-only, i.e. non-finalizable logic
                Stop();
            }

            base.Dispose(disposing);
        }

        public void Start(Action action, TimeSpan interval)
        {
            if (IsDisposed)
                return;

            if (IsStarted)
                throw new InvalidOperationException("Already started");

            // Intervals under Constants.MinimumTimerInterval are rejected, e.g. 15 ms throws while
            // 20 ms is accepted.
            if (interval < Constants.MinimumTimerInterval)
                throw new ArgumentOutOfRangeException(nameof(interval));

            InternalStart(action, interval);

            IsStarted = true;
        }

        protected abstract void InternalStart(Action action, TimeSpan interval);

        public void Stop()
        {
            if (IsDisposed || !IsStarted)
                return;

            // Cleared before InternalStop so that a tick already in progress sees the timer as
            // stopped.
            IsStarted = false;

            InternalStop();
        }

        protected abstract void InternalStop();
    }
}
