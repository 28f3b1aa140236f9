using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.NavigationDevices
{
    /// <summary>
    /// Placeholder device: always unavailable, ignores its arguments, and never raises Moved or
    /// MoveCompleted.
    /// </summary>
    public class RetractableCompustageNavigation : IRetractableCompustageNavigation
    {
        public RetractableCompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
        {
        }

        /// <summary>
        /// The hardware device this navigation instance controls.
        /// </summary>
        public NavigationDevice Type
        {
            get { return NavigationDevice.RetractableCompustage; }
        }

        /// <summary>
        /// This must be true if the base hardware exists.
        /// Even if the device is currently not usable (e.g. not initialized).
        /// You may use Actual*-functions only if this flag is true.
        /// </summary>
        public bool IsAvailable
        {
            // Because this is always false, callers must not use any Actual* members on this
            // instance.
            get { return false; }
        }

        /// <summary>
        /// This event can be used to notify observers about movement of any stage axis.
        /// This event will be send constantly during move, so your callback should be easy and fast.
        /// </summary>
        public event EventHandler Moved;

        /// <summary>
        /// Notifies observers about completion of a move, regardless of success.
        /// </summary>
        public event EventHandler MoveCompleted;
    }
}
