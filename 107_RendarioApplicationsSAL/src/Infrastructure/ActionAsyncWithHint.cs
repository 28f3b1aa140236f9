using System;
using System.Threading.Tasks;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Derivation of the ActionDefault class that supports the IHintable interface where values in the
    /// notification callback are not passed until the instance is requested.  Useful in cases where actions affect
    /// each other and the object representing one action needs to be disabled based the state changes of another action.
    /// </summary>
    public class ActionAsyncWithHint : ActionWithHint, IAsyncAction
    {
        /// <summary>
        /// Asynchronous variant: StartAsync returns at once and the callback runs on a thread-pool
        /// task.
        /// </summary>
        public ActionAsyncWithHint(Action startNotification) : base(startNotification) {}
        public ActionAsyncWithHint(Action startNotification, string name) : base(startNotification, name) {}

        #region IAsyncAction Members.

        /// <summary>
        /// Executes the action.
        /// </summary>
        public void StartAsync()
        {
            if (!IsAvailable)
                throw new InvalidOperationException("Operation not available on this platform");

            // The task is not observed, so an exception from startNotification goes unreported;
            // State still returns to IDLE.
            Task.Factory.StartNew(SendStartActionComplete);
        }

        /// <summary>
        /// Runs off the caller's thread, so StateChanged handlers are raised on a pool thread.
        /// </summary>
        private void SendStartActionComplete()
        {
            State = ActionState.RUNNING;
            try
            {
                startNotification();
                State = ActionState.FINISHED;
            }
            finally
            {
                State = ActionState.IDLE;
            }
        }
        #endregion
    }
}
