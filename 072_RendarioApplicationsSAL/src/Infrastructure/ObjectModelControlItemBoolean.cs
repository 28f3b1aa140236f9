/*
 * Wraps a boolean object model control item: reads its target and actual values and whether it is
 * controllable, and relays the object model's notifications as private .NET events. It writes the
 * target either synchronously through the property or with a chosen call type through
 * SetTargetValue. The reads and the property write turn a COMException into a SALException
 * carrying the runtime type name. ActualValue and IsControllable also log that exception before
 * throwing it, while SetTargetValue passes object model errors through unwrapped.
 */
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class ObjectModelControlItemBoolean : ObjectModelObject
    {
        #region Constructor
        public ObjectModelControlItemBoolean(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ObjectModelControlItemBoolean(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #endregion

        #region public Members
        /// <summary>
        /// Gets or sets the target value.
        /// </summary>
        /// <value>The target value.</value>
        /// <exception cref="SALException">
        /// Cannot get the target value of: "+this.GetType().Name +"."
        /// or
        /// Cannot set the target value of: "+this.GetType().Name +"."
        /// </exception>
        public virtual bool TargetValue
        {
            // Reads the requested target value, not the actual one; a COMException is wrapped but
            // not logged.
            get 
            {
                try
                {
                    return ((Rendario.XT.Common.gen.ControlItemBoolean)OMObject).TargetValue;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot get the target value of: " + GetType().Name + ".", comException);
                }
            }
            // Always writes with ctSynchronous, so the setter blocks until the object model call
            // returns; unlike SetTargetValue it writes no method-call log entry.
            set
            {
                try
                {
                    ((Rendario.XT.Common.gen.ControlItemBoolean)OMObject).SetTargetValue(value, Rendario.XT.Common.gen.enCallType.ctSynchronous);
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot set the target value of: " + GetType().Name + ".", comException);
                }
            }
        }

        /// <summary>
        /// Gets the actual value.
        /// </summary>
        /// <value>The value.</value>
        /// <exception cref="SALException">
        /// Cannot get the value of = "+ this.GetType().Name +". The error occurred was: " + comException.Message
        /// </exception>
        public bool ActualValue
        {
            get
            {
                try
                {
                    // Reads the object model's Value, as opposed to the requested TargetValue.
                    return ((Rendario.XT.Common.gen.ControlItemBoolean)OMObject).Value;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    // The message carries the COM message text and the COMException stays as inner
                    // exception, so the log entry alone shows the cause.
                    var salException = new SALException("Cannot get the value of: " + GetType().Name + ". The error occurred was: " + comException.Message, comException);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is controllable.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is controllable; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="SALException">
        /// Cannot check if: "+ this.GetType().Name +" is controllable. The error occurred was: "+ comException.Message
        /// </exception>
        public bool IsControllable
        {
            get 
            {
                try
                {
                    return ((Rendario.XT.Common.gen.ControlItemBoolean)OMObject).IsControllable;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    // GetType().Name gives the runtime type, so a subclass appears under its own
                    // name in the message.
                    var salException = new SALException(String.Format("Cannot check if: {0}  is controllable. The error occurred was: {1}", GetType().Name, comException.Message), comException);
                    SalLogger.LogException(salException, "");
                    throw salException;
                }
            }
       }
        #endregion

        /// <summary>
        /// Raised only by the ObjectModelControlItemBoolean_On* methods below.
        /// </summary>
        private event System.EventHandler<Rendario.EventArgs<bool>> abortableChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> actualValueChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> controllableChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> targetValueChanged;
        private event System.EventHandler<Rendario.EventArgs<int>> error;
        private event System.EventHandler finished;

        /// <summary>
        /// Logs the value, then writes it with the requested call type; a COMException from the
        /// object model is not caught here.
        /// </summary>
        public void SetTargetValue(bool value, Rendario.Applications.SAL.CallType type)
        {
            LogObjectModelMethodCall("SetTargetValue", value.ToString());
            // Synchronous maps to ctSynchronous and every other value, including one outside the
            // enum, maps to ctAsynchronous, so this mapping never throws, unlike
            // ConvertCallType.ToObjectModel.
            var omType = type.Equals(Rendario.Applications.SAL.CallType.Synchronous) ? Rendario.XT.Common.gen.enCallType.ctSynchronous : Rendario.XT.Common.gen.enCallType.ctAsynchronous;
            ((Rendario.XT.Common.gen.ControlItemBoolean)OMObject).SetTargetValue(value, omType);
        }

        /// <summary>
        /// The object model's value notification is raised as actualValueChanged, matching
        /// ActualValue, which reads Value.
        /// </summary>
        private void ObjectModelControlItemBoolean_OnValueChanged(bool value)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from making the call
            // hit null; each raiser below does the same.
            System.EventHandler<Rendario.EventArgs<bool>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(value));
            }
        }

        private void ObjectModelControlItemBoolean_OnTargetValueChanged(bool value)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = targetValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(value));
            }
        }

        private void ObjectModelControlItemBoolean_OnFinished()
        {
            System.EventHandler handler = finished;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private void ObjectModelControlItemBoolean_OnError(int errorCode)
        {
            System.EventHandler<Rendario.EventArgs<int>> handler = error;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<int>(errorCode));
            }
        }

        private void ObjectModelControlItemBoolean_OnControllableChanged(bool controllable)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(controllable));
            }
        }

        private void ObjectModelControlItemBoolean_OnAbortableChanged(bool abortable)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = abortableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(abortable));
            }
        }
    }
}
