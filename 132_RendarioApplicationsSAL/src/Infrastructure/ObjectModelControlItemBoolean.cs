/*
 * Wraps a boolean control item of the object model, exposing its target value, actual value and
 * controllability, and relays its callbacks to private events. Every read goes straight to the
 * object model. A COMException is rethrown as SALException, and ActualValue and IsControllable
 * also log it through SalLogger before rethrowing. The TargetValue setter writes synchronously.
 * SetTargetValue takes a call type, logs the call, and lets exceptions through unwrapped.
 */
using Common;
using System;
using System.Runtime.InteropServices;
using OMControlItemBoolean = Common.ControlItemBoolean;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItemBoolean : ObjectModelObject
    {
        public ObjectModelControlItemBoolean(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        public ObjectModelControlItemBoolean(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #region Notification Handler

        /// <summary>
        /// Relays the object model's value change as actualValueChanged, the event paired with
        /// ActualValue.
        /// </summary>
        private void ObjectModelControlItemBoolean_OnValueChanged(bool value)
        {
            EventHandler<EventArgs<bool>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(value));
            }
        }

        /// <summary>
        /// Relays the requested value, as opposed to the actual one, to targetValueChanged
        /// subscribers.
        /// </summary>
        private void ObjectModelControlItemBoolean_OnTargetValueChanged(bool value)
        {
            EventHandler<EventArgs<bool>> handler = targetValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(value));
            }
        }

        private void ObjectModelControlItemBoolean_OnFinished()
        {
            EventHandler handler = finished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ObjectModelControlItemBoolean_OnError(int errorCode)
        {
            EventHandler<EventArgs<int>> handler = error;
            if (handler != null)
            {
                handler(this, new EventArgs<int>(errorCode));
            }
        }

        private void ObjectModelControlItemBoolean_OnControllableChanged(bool controllable)
        {
            EventHandler<EventArgs<bool>> handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(controllable));
            }
        }

        private void ObjectModelControlItemBoolean_OnAbortableChanged(bool abortable)
        {
            EventHandler<EventArgs<bool>> handler = abortableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(abortable));
            }
        }

        #endregion Notification Handler

        /// <summary>
        /// The setter always uses a synchronous call. Unlike SetTargetValue it writes no call log,
        /// and the getter logs nothing either.
        /// </summary>
        public virtual bool TargetValue
        {
            get
            {
                try
                {
                    return ((OMControlItemBoolean)OMObject).TargetValue;
                }
                catch (COMException ex)
                {
                    // The message names the runtime type, so a subclass name can appear. The
                    // COMException is kept as the inner exception.
                    throw new SALException(string.Format("Cannot get the target value of: {0}.", GetType().Name), ex);
                }    
            }
            set
            {
                try
                {
                    ((OMControlItemBoolean)OMObject).SetTargetValue(value, enCallType.enSynchronous);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot set the target value of: {0}.", GetType().Name), ex);
                }
            }
        }

        public bool ActualValue
        {
            get
            {
                try
                {
                    return ((OMControlItemBoolean)OMObject).Value;
                }
                catch (COMException ex)
                {
                    // Unlike the TargetValue getter, this puts the COM message into the text and
                    // logs before throwing, so the failure is recorded even if a caller swallows
                    // it.
                    var salException = new SALException(string.Format("Cannot get the value of: {0}. The error occurred was: {1}", GetType().Name, ex.Message), ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        public bool IsControllable
        {
            get
            {
                try
                {
                    return ((OMControlItemBoolean)OMObject).IsControllable;
                }
                catch (COMException ex)
                {
                    // Same wrap-log-rethrow pattern as ActualValue.
                    var salException = new SALException(string.Format("Cannot check if: {0}  is controllable. The error occurred was: {1}", GetType().Name, ex.Message), ex);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        #region Notification Handler

        /// <summary>
        /// Private events raised by the notification handlers above. Each callback gets a freshly
        /// allocated EventArgs.
        /// </summary>
        private event EventHandler<EventArgs<bool>> abortableChanged;
        private event EventHandler<EventArgs<bool>> actualValueChanged;
        private event EventHandler<EventArgs<bool>> controllableChanged;
        private event EventHandler<EventArgs<bool>> targetValueChanged;
        private event EventHandler<EventArgs<int>> error;
        private event EventHandler finished;

        /// <summary>
        /// A COMException passes through unwrapped here, unlike in the TargetValue setter.
        /// </summary>
        public void SetTargetValue(bool value, CallType type)
        {
            LogObjectModelMethodCall("SetTargetValue", value.ToString());

            // Any CallType other than Synchronous maps to asynchronous, so no
            // ArgumentOutOfRangeException can arise as it can with ConvertCallType.
            enCallType objectModelType = type.Equals(CallType.Synchronous) ? enCallType.enSynchronous : enCallType.enAsynchronous;

            ((OMControlItemBoolean)OMObject).SetTargetValue(value, objectModelType);
        }



        #endregion Notification Handler
    }
}
