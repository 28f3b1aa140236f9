using System;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// A started process that can be waited for, closed or killed.
    /// </summary>
    public interface IProcess : IDisposable
    {
        event Action<IProcess> Exited;

        bool EventsEnabled { get; }

        ProcessModel Info { get; }

        void Close();

        void Kill();

        void WaitForExit();

        bool WaitForExit(TimeSpan timeout);
    }
}
