/*
 * Offline action object built on ObjectModelObject that records calls but does no work.
 * Start(CallType), Abort, Cancel and Stop each write one log line through the inherited logging
 * helper, while Start(), Execute and ExecuteAsynchronous are empty. Every query returns a fixed
 * answer, so callers always see a startable, cancellable, abortable action in the Idle state.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using RENDARIO = Rendario;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelAction : ObjectModelObject
    {
        public ObjectModelAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Virtual and empty so a subclass can supply its own start behaviour; unlike
        /// Start(CallType) it writes no log line.
        /// </summary>
        public virtual void Start()
        {
        }

        public void Execute()
        {
        }

        public void ExecuteAsynchronous()
        {
        }

        public void Stop()
        {
            LogObjectModelMethodCall("Cancel");
        }

        /// <summary>
        /// Every event here has empty add and remove accessors, so subscribing stores nothing and
        /// no handler is ever invoked; code waiting on Finished or StateChanged is never notified.
        /// </summary>
        public event EventHandler<RENDARIO.EventArgs<ActionState>> StateChanged { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<bool>> IsStartableChanged { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<bool>> CancellableChanged { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<bool>> AbortableChanged { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<double>> TimeoutChanged { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<int>> ProgressChanged { add { } remove { } }
        public event EventHandler Finished { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<int>> Error { add { } remove { } }
        public event EventHandler Cancelled { add { } remove { } }
        public event EventHandler Aborted { add { } remove { } }
        public event EventHandler<RENDARIO.EventArgs<bool>> SynchronizedChanged { add { } remove { } }

        public void Start(CallType callType)
        {
            LogObjectModelMethodCall("Start");
        }

        public void Abort()
        {
            LogObjectModelMethodCall("Abort");
        }

        public void Cancel()
        {
            LogObjectModelMethodCall("Cancel");
        }

        public bool IsStartable
        {
            get { return true; }
        }

        public bool IsCancellable()
        {
            return true;
        }

        public bool IsAbortable()
        {
            return true;
        }

        /// <summary>
        /// Returns Idle even after Start or Abort, because no state is kept.
        /// </summary>
        public ActionState State()
        {
            return ActionState.Idle;
        }

        public void EnableStateChangeNotifications()
        {
        }

        public void DisableStateChangeNotifications()
        {
        }

        public override bool IsAvailable => true;
    }
}
