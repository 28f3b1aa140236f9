/*
 * Contract for a dispatcher that runs queued work on its own thread. Invoke returns the work's
 * result, while Post returns nothing. Each takes a DispatcherPriority and a context string, which
 * Revoke also takes. Thread checks let callers throw when they run on, or off, the dispatcher's
 * thread.
 */
using System;

namespace Core.Shared.Utilities.Interfaces.Dispatcher
{
    /// <summary>
    /// Runs queued work on one thread of its own.
    /// </summary>
    public interface IDispatcher : IDisposable
    {
        string Id { get; }

        string Name { get; }

        int ThreadId { get; }

        bool IsRunning { get; }

        int GetNumberOfQueuedDispatcherItems(DispatcherPriority priority = DispatcherPriority.Normal);

        TResult Invoke<TResult>(Func<TResult> function, DispatcherPriority priority = DispatcherPriority.Normal, string context = "");

        void Invoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal, string context = "");

        void Post(Action action, DispatcherPriority priority = DispatcherPriority.Normal, string context = "");

        void Revoke(string context);

        void WaitForIdle();

        bool AmIOnYourThread();

        void ThrowWhenIAmNotOnYourThread();

        void ThrowWhenIAmOnYourThread();

        void Suspend();

        void Resume();
    }
}
