/*
 * Tracks busy holders in a list guarded by a lock, and raises IsBusyChanged only when the list
 * goes from empty to non-empty or back. AcquireBusyLock returns a DisposableAction built from two
 * callbacks, one adding the description and one removing it, and both go through Change.
 */
using System;
using System.Collections.Generic;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controller.BusyStatus
{
    /// <summary>
    /// Busy while any busy lock is held: the first lock taken and the last one released tell the
    /// listeners.
    /// </summary>
    public class BusyStatusController : IBusyStatusController
    {
        private readonly object _sync = new object();
        /// <summary>
        /// Duplicates are kept, and List.Remove takes out only the first match, so two locks with
        /// the same text count as two holders.
        /// </summary>
        private readonly List<string> _holders = new List<string>();

        public bool IsBusy
        {
            get
            {
                lock (_sync)
                {
                    return _holders.Count > 0;
                }
            }
        }

        public event EventHandler<bool> IsBusyChanged;

        public IDisposable AcquireBusyLock(string description)
        {
            return new DisposableAction(() => Change(() => _holders.Add(description)), () => Change(() => _holders.Remove(description)));
        }

        /// <summary>
        /// Samples the busy state before and after the change inside the lock but raises the event
        /// outside it, so handlers never run while _sync is held; going from one holder to two
        /// raises nothing.
        /// </summary>
        private void Change(Action change)
        {
            bool wasBusy, isBusy;
            lock (_sync)
            {
                wasBusy = _holders.Count > 0;
                change();
                isBusy = _holders.Count > 0;
            }

            if (wasBusy != isBusy)
            {
                IsBusyChanged?.Invoke(this, isBusy);
            }
        }
    }
}
