/*
 * Declares a disposable, named timer that runs an action at a given interval through a dispatcher
 * at a set priority. It also records the UTC time of its last tick.
 */
using System;
using Core.Shared.Utilities.Interfaces.Dispatcher;

namespace Core.Shared.Utilities.Interfaces.Tasks
{
    public interface ITimer : IDisposable
    {
        TimeSpan Interval { get; }

        bool IsStarted { get; }

        DateTime LastTickAtInUTC { get; }

        IDispatcher Dispatcher { get; }

        DispatcherPriority Priority { get; }

        string Name { get; }

        void Start(Action action, TimeSpan interval);

        void Stop();
    }
}
