/*
 * Wraps a floating-point object model control item and relays its notifications as private events.
 * It reads the target, measured and actual values, sensitivity, controllability and logical
 * limits, and writes the target. Reads turn a COMException into a SALException naming the runtime
 * type. The TargetValue setter routes through SetTargetValue and, on an ArgumentException or
 * COMException, throws whatever ExceptionClassifier builds. When canUseLogicalLimits is true, that
 * classification also receives the value and LogicalLimits. TargetValue and LogicalLimits log
 * successful reads; the other getters do not log.
 */
using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Control item float.
    /// </summary>
    public partial class ObjectModelControlItemFloat : ObjectModelObject
    {
        #region Constructor
        public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ObjectModelControlItemFloat(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }
        #endregion

        #region Class Members

        #region ControlItem
        /// <summary>
        /// Gets or sets the double target value.
        /// </summary>
        /// <value>The value.</value>
        /// <exception cref="SALException">Cannot get the target value of: "+this.GetType().Name +"."</exception>
        public virtual double TargetValue
        {
            // Logs the value only after a successful read; a failed read is wrapped and not
            // logged.
            get
            {
                double value;

                try
                {
                    value = ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).TargetValue;
                    LogObjectModelPropertyGet("TargetValue", value.ToString());
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot get the target value of: " + GetType().Name + ".", comException);
                }

                return value;
            }
            set
            {
                try
                {
                    // Going through SetTargetValue makes the property write log the call and use
                    // ctSynchronous, so it blocks until the object model returns.
                    SetTargetValue(value, Rendario.Applications.SAL.CallType.Synchronous);                    
                }
                catch (ArgumentException argumentException)
                {
                    string message = "Cannot set the target value of: " + GetType().Name + ".";
                    // With canUseLogicalLimits true, the classifier also gets the rejected value
                    // and the current LogicalLimits, which queries the object model again inside
                    // this catch; if that query fails, its SALException is thrown instead of the
                    // classified one.
                    throw canUseLogicalLimits ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(argumentException, message, value, LogicalLimits) : ExceptionClassifier.MatchExceptionText(argumentException, message);
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    string message = "Cannot set the target value of: " + GetType().Name + ".";
                    // Same classification as for ArgumentException, applied to errors coming back
                    // through COM.
                    throw canUseLogicalLimits ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(comException, message, value, LogicalLimits) : ExceptionClassifier.MatchExceptionText(comException, message);
                }
            }
        }

        public virtual double MeasuredValue
        {
            get
            {
                try
                {
                    // MeasuredValue, ActualValue and TargetValue are three separate object model
                    // reads; none falls back on another.
                    return ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).MeasuredValue;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot get the measured of: " + GetType().Name + ".", comException);
                }
            }
        }

        public virtual double ActualValue
        {
            get
            {
                try
                {
                    return ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).Value;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot get the value of: " + GetType().Name + ".", comException);
                }
            }
        }

        public virtual double Sensitivity
        {
            get
            {
                try
                {
                    // Read-only here; this class has no setter for it.
                    return ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).Sensitivity;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot get the sensitiviy of: " + GetType().Name + ".", comException);
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is controllable.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is controllable; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsControllable
        {
            get
            {
                try
                {
                    return ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).IsControllable;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot check if: " + GetType().Name + "  is controllable.", comException);
                }
            }
        }

        /// <summary>
        /// Fetches both limits in one object model call through out parameters and builds a new
        /// Limits on every access, so each read costs a call.
        /// </summary>
        public virtual Rendario.Applications.SAL.Limits<double> LogicalLimits
        {
            get
            {
                double min, max;
                
                try
                {
                    ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).GetLogicalLimits(out min, out max);
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException("Cannot get the limits of: " + GetType().Name + ".", comException);
                }

                // Logged only after success, for example "[out] min=0, [out] max=10" for limits 0
                // and 10; the numbers use double.ToString with the current culture.
                string params2Log = string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
                LogObjectModelMethodCall("GetLogicalLimits", params2Log);

                // Limits receives min first and max second; the limits-changed raiser below passes
                // its two values in the same order.
                return new Rendario.Applications.SAL.Limits<double>(min, max);
            }
        }

        /// <summary>
        /// Logs the value before the write, so a failed attempt still appears in the log; errors
        /// are not caught here but by callers such as the TargetValue setter.
        /// </summary>
        public void SetTargetValue(double value, Rendario.Applications.SAL.CallType type)
        {
            LogObjectModelMethodCall("SetTargetValue", value.ToString());
            // Any CallType other than Synchronous, even one outside the enum, becomes
            // ctAsynchronous.
            var omType = type.Equals(Rendario.Applications.SAL.CallType.Synchronous) ? Rendario.XT.Common.gen.enCallType.ctSynchronous : Rendario.XT.Common.gen.enCallType.ctAsynchronous ;
            ((Rendario.XT.Common.gen.ControlItemFloat)OMObject).SetTargetValue(value, omType);
        }

        #endregion

        #endregion

        /// <summary>
        /// Raised only by the ObjectModelControlItemFloat_On* methods below; each copies the
        /// delegate to a local before the null check so a concurrent unsubscribe cannot make the
        /// call hit null.
        /// </summary>
        private event System.EventHandler<Rendario.EventArgs<bool>> abortableChanged;
        private event System.EventHandler<Rendario.EventArgs<bool>> controllableChanged;
        private event System.EventHandler<Rendario.EventArgs<int>> error;
        private event System.EventHandler finished;
        private event System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<double>>> logicalLimitsChanged;
        private event System.EventHandler<Rendario.EventArgs<double>> targetValueChanged;
        private event System.EventHandler<Rendario.EventArgs<double>> measuredValueChanged;
        private event System.EventHandler<Rendario.EventArgs<double>> actualValueChanged;

        private void ObjectModelControlItemFloat_OnTargetValueChanged(double value)
        {
            System.EventHandler<Rendario.EventArgs<double>> handler = targetValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<double>(value));
            }
        }

        private void ObjectModelControlItemFloat_OnMeasuredValueChanged(double value)
        {
            System.EventHandler<Rendario.EventArgs<double>> handler = measuredValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<double>(value));
            }
        }

        /// <summary>
        /// value1 and value2 become the first and second Limits arguments, matching min and max in
        /// LogicalLimits.
        /// </summary>
        private void ObjectModelControlItemFloat_OnLogicalLimitsChanged(double value1, double value2)
        {
            System.EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.Limits<double>>> handler = logicalLimitsChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<Rendario.Applications.SAL.Limits<double>>(new Rendario.Applications.SAL.Limits<double>(value1, value2)));
            }
        }

        private void ObjectModelControlItemFloat_OnFinished()
        {
            System.EventHandler handler = finished;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private void ObjectModelControlItemFloat_OnError(int err)
        {
            System.EventHandler<Rendario.EventArgs<int>> handler = error;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<int>(err));
            }
        }

        private void ObjectModelControlItemFloat_OnControllableChanged(bool controllable)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = controllableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(controllable));
            }
        }

        /// <summary>
        /// The object model's value notification becomes actualValueChanged, matching ActualValue,
        /// which reads Value.
        /// </summary>
        private void ObjectModelControlItemFloat_OnValueChanged(double value)
        {
            System.EventHandler<Rendario.EventArgs<double>> handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<double>(value));
            }
        }

        private void ObjectModelControlItemFloat_OnAbortableChanged(bool abortable)
        {
            System.EventHandler<Rendario.EventArgs<bool>> handler = abortableChanged;
            if (handler != null)
            {
                handler(this, new Rendario.EventArgs<bool>(abortable));
            }
        }
    }
}
