/*
 * Wraps an object model action, reached through OMObject from the ObjectModelObject base, and
 * forwards start, cancel and abort requests to it, logging each call first. ExecuteSynchronous
 * turns an asynchronous start into a blocking call: it subscribes a handler to StateChanged,
 * starts asynchronously, and waits on two auto-reset events that the handler sets according to the
 * state sequence. Private notification handlers relay object model callbacks to private events,
 * converting states through ConvertActionState. WaitForStartable polls IsStartable a fixed number
 * of times before giving up.
 */
using Common;
using System;
using System.Threading;
using OMAction = Common.Action;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelAction : ObjectModelObject, IAction, IIsAvailable
    {
        public ObjectModelAction(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        public ObjectModelAction(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        /// <summary>
        /// Blocks in the object model until the action completes, because the synchronous call type
        /// is passed.
        /// </summary>
        public virtual void Start()
        {
            LogObjectModelMethodCall("Start", enCallType.enSynchronous.ToString());
            ((OMAction)OMObject).Start(enCallType.enSynchronous);
        }

        public virtual void StartAsync()
        {
            LogObjectModelMethodCall("Start", enCallType.enAsynchronous.ToString());
            ((OMAction)OMObject).Start(enCallType.enAsynchronous);
        }

        /// <summary>
        /// Performs the same synchronous start as Start and logs it under the name Start as well.
        /// </summary>
        public virtual void Execute()
        {
            LogObjectModelMethodCall("Start", enCallType.enSynchronous.ToString());
            ((OMAction)OMObject).Start(enCallType.enSynchronous);
        }

        public virtual void ExecuteSynchronous()
        {
            // Clears any signal left over from an earlier run, so the wait below reacts only to
            // states produced by this run.
            actionSucceeded.Reset();
            actionFailed.Reset();

            // Subscribing before StartAsync means a state change raised as soon as the action
            // starts is not missed.
            StateChanged += ExecuteAsynchronous_StateChanged;
            try
            {
                StartAsync();
                
                // blocks until either of the two events is signalled
                var signalIndex = WaitHandle.WaitAny(new WaitHandle[] { actionSucceeded, actionFailed });
                // WaitAny returns the array index of the event that fired: 0 for actionSucceeded
                // and 1 for actionFailed. No timeout is given, so it waits until one of them is
                // set.
                if (signalIndex != 0)
                {
                    throw new SALException("Action failed");
                }
            }
            finally
            {
                // Unsubscribing in finally stops later state changes of this action from setting
                // the events, both after a normal return and after the exception.
                StateChanged -= ExecuteAsynchronous_StateChanged;
            }
        }

        /// <summary>
        /// Turns the state sequence into a success or failure signal. Waiting only counts after
        /// Executing was seen, so a Waiting state seen before the action ran does not end the wait
        /// early; Failed, Cancelled and Aborted always signal failure.
        /// </summary>
        private void ExecuteAsynchronous_StateChanged(object sender, EventArgs<ActionState> arguments)
        {
            switch (arguments.Data)
            {
                case ActionState.enActionStateExecuting:
                    isExecuting = true;
                    break;

                case ActionState.enActionFinished:
                    {
                        isExecuting = false;
                        // Releases the WaitAny in ExecuteSynchronous with index 0.
                        actionSucceeded.Set();
                        break;
                    }

                case ActionState.enActionWaiting:
                    // Example: the sequence Waiting, Executing, Waiting signals success only at
                    // the second Waiting. At the first one isExecuting is still false.
                    if (isExecuting)
                    {
                        isExecuting = false;
                        actionSucceeded.Set();
                    }
                    break;

                case ActionState.enActionFailed:
                case ActionState.enActionCancelled:
                case ActionState.enActionAborted:
                    isExecuting = false;
                    // Releases WaitAny with index 1, which makes ExecuteSynchronous throw
                    // SALException.
                    actionFailed.Set();
                    break;

                // Any other state (Unknown) clears the flag without signalling, so
                // ExecuteSynchronous keeps waiting.
                default:
                    isExecuting = false;
                    break;
            }
        }

        /// <summary>
        /// Cancels rather than aborts, logging and forwarding exactly as Cancel does.
        /// </summary>
        public virtual void Stop()
        {
            LogObjectModelMethodCall("Cancel");
            ((OMAction)OMObject).Cancel();
        }

        /// <summary>
        /// Written only by the ExecuteSynchronous state handler. It records whether Executing has
        /// been seen since the last terminal or unknown state.
        /// </summary>
        private bool isExecuting;

        /// <summary>
        /// Auto-reset: one WaitAny that returns on this event consumes the signal and returns the
        /// event to unsignalled.
        /// </summary>
        private readonly AutoResetEvent actionSucceeded = new AutoResetEvent(false);
        private readonly AutoResetEvent actionFailed = new AutoResetEvent(false);

        private readonly object stateChangeNotificationsLock = new object();

        /// <summary>
        /// Backing events raised by the notification handlers below. Each handler copies its
        /// delegate to a local before the null check, so an unsubscribe on another thread cannot
        /// leave it null between the check and the call.
        /// </summary>
        private event EventHandler<EventArgs<ActionState>> stateChanged;
        private event EventHandler<EventArgs<bool>> isStartableChanged;
        private event EventHandler<EventArgs<bool>> cancellableChanged;
        private event EventHandler<EventArgs<bool>> abortableChanged;
        private event EventHandler<EventArgs<double>> timeoutChanged;
        private event EventHandler<EventArgs<int>> progressChanged;
        private event EventHandler finished;
        private event EventHandler<EventArgs<int>> error;
        private event EventHandler cancelled;
        private event EventHandler aborted;
        private event EventHandler<EventArgs<bool>> synchronizedChanged;

        /// <summary>
        /// The log entry is written before the conversion. An unknown CallType is therefore logged
        /// and then throws ArgumentOutOfRangeException before the object model is called.
        /// </summary>
        public void Start(CallType callType)
        {
            LogObjectModelMethodCall("Start");
            ((OMAction)OMObject).Start(ConvertCallType.ToObjectModel(callType));
        }

        public void Abort()
        {
            LogObjectModelMethodCall("Abort");
            ((OMAction)OMObject).Abort();
        }

        public void Cancel()
        {
            LogObjectModelMethodCall("Cancel");
            ((OMAction)OMObject).Cancel();
        }

        /// <summary>
        /// Read from the object model on every access. WaitForStartable relies on this by polling
        /// it.
        /// </summary>
        public bool IsStartable
        {
            get
            {
                return ((OMAction)OMObject).IsStartable;
            }
        }

        public bool IsCancellable()
        {
            return ((OMAction)OMObject).IsCancellable;
        }

        public bool IsAbortable()
        {
            return ((OMAction)OMObject).IsAbortable;
        }

        /// <summary>
        /// Converts the current object model state, so a state without a mapping throws
        /// ArgumentOutOfRangeException here.
        /// </summary>
        public ActionState State()
        {
            return ConvertActionState.ToSAL(((OMAction)OMObject).State);
        }

        /// <summary>
        /// Tries IsStartable up to five times with a Sleeping.Sleep(100) between tries, and returns
        /// as soon as one read is true.
        /// </summary>
        public bool WaitForStartable()
        {
            var isStartable = false;
            for (int i = 5; i > 0;)
            {
                isStartable = IsStartable;
                if (isStartable)
                {
                    break;
                }
                // Decrementing inside the body lets the last failed read skip the pause. As i goes
                // from 5 down to 1, a never-startable action gets five reads and four sleeps.
                i--;
                if (i > 0)
                {
                    Sleeping.Sleep(100);
                }
            }
            if (!isStartable)
            {
                return false;
            }
            return true;
        }


        #region Notification Handler


        private void ObjectModelAction_OnAborted()
        {
            EventHandler handler = aborted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ObjectModelAction_OnCancelled()
        {
            EventHandler handler = cancelled;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ObjectModelAction_OnError(int errorCode)
        {
            EventHandler<EventArgs<int>> handler = error;
            if (handler != null)
            {
                handler(this, new EventArgs<int>(errorCode));
            }
        }

        private void ObjectModelAction_OnFinished()
        {
            EventHandler handler = finished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ObjectModelAction_OnProgressChanged(int lPercentage)
        {
            EventHandler<EventArgs<int>> handler = progressChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<int>(lPercentage));
            }
        }

        private void ObjectModelAction_OnTimeoutChanged(double dNewTimeOut)
        {
            EventHandler<EventArgs<double>> handler = timeoutChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<double>(dNewTimeOut));
            }
        }

        private void ObjectModelAction_OnAbortableChanged(bool bValue)
        {
            EventHandler<EventArgs<bool>> handler = abortableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(bValue));
            }
        }

        private void ObjectModelAction_OnCancellableChanged(bool bValue)
        {
            EventHandler<EventArgs<bool>> handler = cancellableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(bValue));
            }
        }

        private void ObjectModelAction_OnStartableChanged(bool bValue)
        {
            EventHandler<EventArgs<bool>> handler = isStartableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(bValue));
            }
        }

        /// <summary>
        /// Converts the state before raising the event, so subscribers receive SAL states. An
        /// unmapped state throws inside this callback.
        /// </summary>
        private void ObjectModelAction_OnStateChanged(enActionState enValue)
        {
            EventHandler<EventArgs<ActionState>> handler = stateChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<ActionState>(ConvertActionState.ToSAL(enValue)));
            }
        }

        private void ObjectModelAction_OnSynchronizedChanged(bool bValue)
        {
            EventHandler<EventArgs<bool>> handler = synchronizedChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(bValue));
            }
        }

        #endregion Notification Handler
    }
}
