using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Event arguments used to notify others of a change of the controllable state.
    /// </summary>
    public class ControllableStateChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Read-only after construction, so all receivers see the same state.
        /// </summary>
        private bool controllableState;

        public bool ControllableState
        {
            get { return controllableState; }
        }

        public ControllableStateChangedEventArgs(bool controllableState)
        {
            this.controllableState = controllableState;
        }
    }
}
