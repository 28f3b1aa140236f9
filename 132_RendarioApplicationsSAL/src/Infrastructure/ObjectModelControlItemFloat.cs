/*
 * Wraps a floating-point control item of the object model, covering target, measured and actual
 * values, sensitivity, controllability and logical limits, and relays its callbacks to private
 * events. Getters read the object model on each access and rethrow COMException as SALException.
 * Setting TargetValue goes through SetTargetValue synchronously. On an ArgumentException or
 * COMException, it hands the error to ExceptionClassifier, passing the value and the current
 * logical limits when canUseLogicalLimits is set. LogicalLimits fetches min and max through out
 * parameters and logs them.
 */
using Common;
using System;
using System.Runtime.InteropServices;
using OMControlItemFloat = Common.ControlItemFloat;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItemFloat : ObjectModelObject
    {
        public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName) :
            base(sessionInfo, objectName)
        {
        }

        public ObjectModelControlItemFloat(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #region Notification Handler

        private void ObjectModelControlItemFloat_OnTargetValueChanged(double value)
        {
            EventHandler<EventArgs<double>> handler = targetValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<double>(value));
            }
        }

        private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double value)
        {
            EventHandler<EventArgs<double>> handler = measuredValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<double>(value));
            }
        }

        /// <summary>
        /// Packs the two callback arguments into a Limits&lt;double&gt; in the order received,
        /// value1 first.
        /// </summary>
        private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2)
        {
            EventHandler<EventArgs<Limits<double>>> handler = logicalLimitsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<Limits<double>>(new Limits<double>(value1, value2)));
            }
        }

        private void ObjectModelControlItemFloat_OnFinished()
        {
            EventHandler handler = finished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ObjectModelControlItemFloat_OnError(int err)
        {
            EventHandler<EventArgs<int>> handler = error;
            if (handler != null)
            {
                handler(this, new EventArgs<int>(err));
            }
        }

        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            EventHandler<EventArgs<bool>> handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(controllable));
            }
        }

        private void ObjectModelControlItemFloat_OnValueChanged(double value)
        {
            EventHandler<EventArgs<double>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<double>(value));
            }
        }

        private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
        {
            EventHandler<EventArgs<bool>> handler = abortableChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(abortable));
            }
        }

        #endregion Notification Handler

        public virtual double TargetValue
        {
            get
            {
                double result;
                try
                {
                    result = ((OMControlItemFloat)OMObject).TargetValue;
                    // Logged only after a successful read, so a failing read leaves no log entry.
                    LogObjectModelPropertyGet("TargetValue", result.ToString());
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the target value of: {0}.", GetType().Name), ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // Going through SetTargetValue gives a logged, synchronous write. Its failures
                    // are classified below instead of propagating as raw exceptions.
                    SetTargetValue(value, CallType.Synchronous);
                }
                catch (ArgumentException exception)
                {
                    var errorText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    // When this flag is set, the classifier also receives the rejected value and a
                    // fresh LogicalLimits read. Otherwise it gets only the exception and the
                    // message text.
                    if (canUseLogicalLimits)
                    {
                        // LogicalLimits is read while the arguments are built. If that read fails,
                        // its SALException propagates instead of the classified error.
                        throw ExceptionClassifier.MatchExceptionTextOrCheckBounds(exception, errorText, value, LogicalLimits);
                    }
                    else
                    {
                        throw ExceptionClassifier.MatchExceptionText(exception, errorText);
                    }
                }
                catch (COMException exception)
                {
                    // Same handling as the ArgumentException branch, so both exception types reach
                    // the classifier the same way.
                    var errorText = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    if (canUseLogicalLimits)
                    {
                        throw ExceptionClassifier.MatchExceptionTextOrCheckBounds(exception, errorText, value, LogicalLimits);
                    }
                    else
                    {
                        throw ExceptionClassifier.MatchExceptionText(exception, errorText);
                    }
                }
            }
        }

        /// <summary>
        /// Read through its own object model property, separate from ActualValue.
        /// </summary>
        public virtual double MeasuredValue
        {
            get
            {
                try
                {
                    return ((OMControlItemFloat)OMObject).MeasuredValue;
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the measured of: {0}.", GetType().Name), ex);
                }
            }
        }

        public virtual double ActualValue
        {
            get
            {
                try
                {
                    return ((OMControlItemFloat)OMObject).Value;
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
            }
        }

        public virtual double Sensitivity
        {
            get
            {
                try
                {
                    return ((OMControlItemFloat)OMObject).Sensitivity;
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the sensitiviy of: {0}.", GetType().Name), ex);
                }
            }
        }

        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    return ((OMControlItemFloat)OMObject).IsControllable;
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot check if: {0}  is controllable.", GetType().Name), ex);
                }
            }
        }

        /// <summary>
        /// Each access makes a new object model call; the limits are not cached.
        /// </summary>
        public virtual Limits<double> LogicalLimits
        {
            get
            {
                double lLogicalMin;
                double lLogicalMax;
                try
                {
                    ((OMControlItemFloat)OMObject).GetLogicalLimits(out lLogicalMin, out lLogicalMax);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the limits of: {0}.", GetType().Name), ex);
                }

                // Logged after the call so that the returned values are recorded. When the call
                // throws, nothing is logged.
                var details = string.Format("[out] min={0}, [out] max={1}", lLogicalMin.ToString(), lLogicalMax.ToString());

                LogObjectModelMethodCall("GetLogicalLimits", details);

                // Min goes first and max second, matching the order in which GetLogicalLimits
                // fills them.
                return new Limits<double>(lLogicalMin, lLogicalMax);
            }
        }

        #region Notification Handler

        private event EventHandler<EventArgs<bool>> abortableChanged;
        private event EventHandler<EventArgs<bool>> controllableChanged;
        private event EventHandler<EventArgs<int>> error;
        private event EventHandler finished;
        private event EventHandler<EventArgs<Limits<double>>> logicalLimitsChanged;
        private event EventHandler<EventArgs<double>> targetValueChanged;
        private event EventHandler<EventArgs<double>> measuredValueChanged;
        private event EventHandler<EventArgs<double>> actualValueChanged;

        /// <summary>
        /// Logs the requested value before the call, so a rejected write still leaves a log entry.
        /// </summary>
        public void SetTargetValue(double value, CallType type)
        {
            LogObjectModelMethodCall("SetTargetValue", value.ToString());

            // Same mapping as in the boolean item: anything other than Synchronous becomes
            // asynchronous.
            enCallType objectModelType = type.Equals(CallType.Synchronous) ? enCallType.enSynchronous : enCallType.enAsynchronous;

            ((OMControlItemFloat)OMObject).SetTargetValue(value, objectModelType);
        }



        #endregion Notification Handler
    }
}
