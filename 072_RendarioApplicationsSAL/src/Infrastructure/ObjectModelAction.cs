/*
 * Wraps an object model action so SAL callers can start, cancel, abort and query it, and relays
 * the object model's notifications as .NET events. Each command is logged and then forwarded by
 * casting OMObject to the generated Action type. ExecuteSynchronous builds a blocking run on top
 * of the asynchronous start. It subscribes a state handler, starts the action and waits until the
 * handler sets one of two AutoResetEvents, which both share through fields. WaitForStartable polls
 * IsStartable for a short, bounded time.
 */
using System.Threading;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelAction : ObjectModelObject, IAction, IIsAvailable
    {
        /// <summary>
        /// Set by ExecuteAsynchronous_StateChanged on Finished, or on Cancelled after Executing,
        /// and awaited as index 0 in ExecuteSynchronous.
        /// </summary>
        private readonly AutoResetEvent actionSucceeded = new AutoResetEvent(false);
        /// <summary>
        /// Set on Failed, or on Cancelled without a prior Executing; it is index 1 in the wait
        /// array, so it turns into the SALException.
        /// </summary>
        private readonly AutoResetEvent actionFailed = new AutoResetEvent(false);
        private readonly object stateChangeNotificationsLock = new object();
        /// <summary>
        /// Records whether Executing was the most recent state seen; it decides whether Cancelled
        /// counts as success.
        /// </summary>
        private bool isExecuting;

        #region Constructors

        public ObjectModelAction(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ObjectModelAction(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #endregion

        #region IAction Members

        /// <summary>
        /// Blocks inside the object model call because the call type is ctSynchronous; the log
        /// entry names "Start" with the call type as its parameter.
        /// </summary>
        public virtual void Start()
        {
            var type = Rendario.XT.Common.gen.enCallType.ctSynchronous;
            LogObjectModelMethodCall("Start", type.ToString());
            ((Rendario.XT.Common.gen.Action)OMObject).Start(type);
        }

        /// <summary>
        /// Returns once the object model call returns; completion is only visible through state
        /// notifications.
        /// </summary>
        public virtual void StartAsync()
        {
            var type = Rendario.XT.Common.gen.enCallType.ctAsynchronous;
            LogObjectModelMethodCall("Start", type.ToString());
            ((Rendario.XT.Common.gen.Action)OMObject).Start(type);
        }

        /// <summary>
        /// Does the same as Start: a synchronous object model Start, logged as "Start".
        /// </summary>
        public virtual void Execute()
        {
            var type = Rendario.XT.Common.gen.enCallType.ctSynchronous;
            LogObjectModelMethodCall("Start", type.ToString());
            ((Rendario.XT.Common.gen.Action)OMObject).Start(type);
        }

        /// <summary>
        /// Runs the action to completion on the caller's thread by starting asynchronously and
        /// waiting for a state notification that ends the run; returns normally on success and
        /// throws SALException on failure.
        /// </summary>
        public virtual void ExecuteSynchronous()
        {
            // Clears any signal left from an earlier run, since an AutoResetEvent stays set until
            // a wait consumes it and a stale signal would release the wait below at once.
            actionSucceeded.Reset();
            actionFailed.Reset();

            // Subscribed before StartAsync so that a state change raised during or right after the
            // start is not missed.
            StateChanged += ExecuteAsynchronous_StateChanged;

            try
            {
                StartAsync();

                var waitHandles = new WaitHandle[2];
                waitHandles[0] = actionSucceeded;
                waitHandles[1] = actionFailed;
                // Waits with no timeout, so the call blocks until a signal arrives; if both events
                // are set, WaitAny returns the lowest index, 0, and success wins.
                var waitResult = WaitHandle.WaitAny(waitHandles);

                if (waitResult.Equals(1))
                {
                    throw new SALException("Action failed");
                }
            }
            finally
            {
                // Unsubscribes on every exit path, including the failure throw, so handlers do not
                // pile up and signal during later runs.
                StateChanged -= ExecuteAsynchronous_StateChanged;
            }
        }

        /// <summary>
        /// Same object model call as Cancel, logged under the same name.
        /// </summary>
        public virtual void Stop()
        {
            LogObjectModelMethodCall("Cancel");
            ((Rendario.XT.Common.gen.Action)OMObject).Cancel();
        }

        /// <summary>
        /// Each private event below is raised only by its matching ObjectModelAction_On* method in
        /// this class.
        /// </summary>
        private event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ActionState>> stateChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> isStartableChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> cancellableChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> abortableChanged;
        private event System.EventHandler<Rendario.EventArgs<double>> timeoutChanged;
        private event System.EventHandler<Rendario.EventArgs<int>> progressChanged;
        private event System.EventHandler finished;
        private event System.EventHandler<Rendario.EventArgs<int>> error;
        private event System.EventHandler cancelled;
        private event System.EventHandler aborted;
        private event System.EventHandler<Rendario.EventArgs<bool>> synchronizedChanged;

        /// <summary>
        /// Unlike Start and StartAsync, the call type comes from the caller and is converted with
        /// ConvertCallType.ToObjectModel, and the log entry carries no parameter.
        /// </summary>
        public void Start(Rendario.Applications.SAL.CallType callType)
        {
            LogObjectModelMethodCall("Start");
            ((Rendario.XT.Common.gen.Action)OMObject).Start(ConvertCallType.ToObjectModel(callType));
        }

        public void Abort()
        {
            LogObjectModelMethodCall("Abort");
            ((Rendario.XT.Common.gen.Action)OMObject).Abort();
        }

        public void Cancel()
        {
            LogObjectModelMethodCall("Cancel");
            ((Rendario.XT.Common.gen.Action)OMObject).Cancel();
        }

        public bool IsStartable
        {
            get { return ((Rendario.XT.Common.gen.Action)OMObject).IsStartable; }
        }

        /// <summary>
        /// Reads the current object model value on each call; nothing is cached.
        /// </summary>
        public bool IsCancellable()
        {
            return ((Rendario.XT.Common.gen.Action)OMObject).IsCancellable;
        }

        public bool IsAbortable()
        {
            return ((Rendario.XT.Common.gen.Action)OMObject).IsAbortable;
        }

        public Rendario.Applications.SAL.ActionState State()
        {
            // ToSAL throws ArgumentOutOfRangeException for a raw state it does not map, so this
            // can throw on an unexpected object model value.
            return ConvertActionState.ToSAL(((Rendario.XT.Common.gen.Action)OMObject).State);
        }
        #endregion
        /// <summary>
        /// Returns true as soon as IsStartable reads true, checking at most five times with 100 ms
        /// sleeps between checks; a false result therefore costs four sleeps, about 400 ms, plus
        /// five reads.
        /// </summary>
        public bool WaitForStartable()
        {
            const int SLEEPTIME = 100;
            const int LOOPS = 5;
            bool bFlag = false;
            int loopCount = LOOPS;
            
           
            while (loopCount > 0)
            {
                bFlag = IsStartable;
                if (bFlag == true)
                {
                    break;
                }
                loopCount--;
                // Skipping the sleep after the fifth failed check avoids a pointless wait before
                // returning false.
                if (loopCount > 0)
                {
                    Rendario.Applications.SAL.Sleeping.Sleep(SLEEPTIME);
                }
            }

            // if till this loop does not line up means it is failed.
            if (bFlag == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Translates state notifications into the two wait signals. Cancelled counts as success
        /// only if Executing was seen first; otherwise it signals failure, as Failed always does.
        /// </summary>
        private void ExecuteAsynchronous_StateChanged(object sender, Rendario.EventArgs<Rendario.Applications.SAL.ActionState> arguments)
        {
            // Runs on whichever thread raises the notification, and the signals set here release
            // the thread waiting in ExecuteSynchronous.
            switch (arguments.Data)
            {
                case Rendario.Applications.SAL.ActionState.Executing:
                    isExecuting = true;
                    break;
                
                // Finished signals success whether or not Executing was seen.
                case Rendario.Applications.SAL.ActionState.Finished:
                    isExecuting = false;
                    actionSucceeded.Set();
                    break;
                
                case Rendario.Applications.SAL.ActionState.Cancelled:
                    if (isExecuting)
                    {
                        isExecuting = false;
                        actionSucceeded.Set();
                    }
                    else
                    {
                        actionFailed.Set();
                    }
                    break;
                
                case Rendario.Applications.SAL.ActionState.Failed:
                    isExecuting = false;
                    actionFailed.Set();
                    break;
                
                // Any other state clears the flag, so a later Cancelled signals failure
                // instead of success.
                default:
                    isExecuting = false;
                    break;
            }
        }

        private void ObjectModelAction_OnAborted()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException; every raiser below uses the same
            // pattern.
            System.EventHandler handler = aborted;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private void ObjectModelAction_OnCancelled()
        {
            System.EventHandler handler = cancelled;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes the object model's error code through unchanged.
        /// </summary>
        private void ObjectModelAction_OnError(int errorCode)
        {
            System.EventHandler<Rendario.EventArgs<int>> handler = error;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<int>(errorCode));
            }
        }

        private void ObjectModelAction_OnFinished()
        {
            System.EventHandler handler = finished;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private void ObjectModelAction_OnProgressChanged(int lPercentage)
        {
            System.EventHandler<Rendario.EventArgs<int>> handler = progressChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<int>(lPercentage));
            }
        }

        private void ObjectModelAction_OnTimeoutChanged(double dNewTimeOut)
        {
            System.EventHandler<Rendario.EventArgs<double>> handler = timeoutChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<double>(dNewTimeOut));
            }
        }

        private void ObjectModelAction_OnAbortableChanged(bool bValue)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = abortableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(bValue));
            }
        }

        private void ObjectModelAction_OnCancellableChanged(bool bValue)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = cancellableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(bValue));
            }
        }

        private void ObjectModelAction_OnStartableChanged(bool bValue)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = isStartableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(bValue));
            }
        }

        /// <summary>
        /// When there is a subscriber, the raw state is converted with ConvertActionState.ToSAL
        /// before raising, so subscribers see only SAL states and an unmapped value throws here.
        /// </summary>
        private void ObjectModelAction_OnStateChanged(Rendario.XT.Common.gen.enActionState enValue)
        {
            System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.ActionState>> handler = stateChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<Rendario.Applications.SAL.ActionState>(ConvertActionState.ToSAL(enValue)));
            }
        }

        private void ObjectModelAction_OnSynchronizedChanged(bool bValue)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = synchronizedChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(bValue));
            }
        }
    }
}
