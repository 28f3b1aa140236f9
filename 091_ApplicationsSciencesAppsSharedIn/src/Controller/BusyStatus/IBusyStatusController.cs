using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controller.BusyStatus
{
    /// <summary>
    /// An object that allows locking for being busy.
    /// </summary>
    public interface IBusyStatusController
    {
        /// <summary>
        /// Gets the status of the busy state.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Acquires the busy lock with a specific description.
        /// </summary>
        /// <param name="description">The description of the busy lock (only for logging purposes).</param>
        /// <returns>A disposable object that releases the busy lock.</returns>
        IDisposable AcquireBusyLock(string description);

        /// <summary>
        /// Is notified when the busy status changes.
        /// </summary>
        event EventHandler<bool> IsBusyChanged;
    }
}
