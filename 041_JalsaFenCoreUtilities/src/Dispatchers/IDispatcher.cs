using System;

namespace JalsaFen.Core.Utilities.Dispatchers
{
    /// <summary>
    /// Runs work on one thread of its own.
    /// </summary>
    public interface IDispatcher
    {
        void Post(Action action, DispatcherPriority priority);

        void Invoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal);

        TResult Invoke<TResult>(Func<TResult> function, DispatcherPriority priority = DispatcherPriority.Normal);

        void ThrowWhenIAmNotOnYourThread();
    }
}
