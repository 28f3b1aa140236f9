/*
 * Provides in-memory floating-point control items: a double-based class, a generic class whose
 * values are Quantity types, and a generic subclass with a write-only no-degauss setter. Each
 * keeps a target value, checks new targets against logical limits, and returns that target as
 * ActualValue because there is no measured value. Most events have empty accessors, so they accept
 * subscriptions without keeping them. In the generic class, TargetValueChanged is a stored event
 * and its setter raises it. The generic class builds its start target, limits and sensitivity in
 * the unit of one shared default T.
 */
using System;
using Rendario.Applications.SAL.OM;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelControlItemFloat : ObjectModelObject
    {
        /// <summary>
        /// Starts at 0.0 with the two-argument constructor; only the four-argument constructor
        /// supplies another start value.
        /// </summary>
        private double targetValue;
        /// <summary>
        /// Default range used by the two-argument constructor; the TargetValue setter accepts
        /// values from -100000 to 100000 inclusive.
        /// </summary>
        private Limits<double> logicalLimits = new Limits<double> (-100000, 100000);

        public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName, double initialTargetValue, Limits<double> limits)
            : base(sessionInfo, objectName)
        {
            // Assigned directly rather than through TargetValue, so the start value is not checked
            // against the limits, and a value outside them is kept until the next set.
            targetValue = initialTargetValue;
            logicalLimits = limits;
        }

        /// <summary>
        /// This event and the others with empty accessors accept subscriptions but keep no handler,
        /// so no handler attached to them is ever called.
        /// </summary>
        public event EventHandler<EventArgs<bool>> AbortableChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<int>> Error
        {
            add { }
            remove { }
        }

        public event EventHandler Finished
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<double>> TargetValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<double>> MeasuredValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<double>> ActualValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<Limits<double>>> LogicalLimitsChanged
        {
           add { }
           remove { }
        }
 
        public void SetTargetValue(double value, CallType type)
        {

        }

        /// <summary>
        /// Minimal "functional" implementatation in order to provide non-null result from virtual TargetValue.
        /// </summary>
        public virtual double TargetValue
        {
            get { return targetValue; }
            set
            {
                // Bounds are inclusive: with the default limits, 100000 is stored, while 100000.5
                // throws and the previous target stays. A valid set raises no change event in this
                // class.
                if (value < logicalLimits.Min || value > logicalLimits.Max)
                {
                    throw new ArgumentOutOfRangeException(string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value, logicalLimits.Min, logicalLimits.Max));
                }
                targetValue = value;
            }
        }

        /// <summary>
        /// Null return is to be avoided, so return a default value.
        /// </summary>
        public virtual double Sensitivity
        {
            // Fixed at 1.0, whatever the target or limits.
            get { return 1.0; }
        }

        /// <summary>
        /// Temporarily returning true for existing test cases that refer to this property.
        /// </summary>
        public virtual bool IsControllable
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// There is no feedback, so reflect back the TargetValue passed in.
        /// </summary>
        public virtual double ActualValue
        {
            get
            {
                // Reads through the virtual TargetValue, so a subclass that overrides TargetValue
                // changes ActualValue as well.
                return TargetValue;
            }
        }

        public virtual Limits<double> LogicalLimits
        {
            get
            {
                return logicalLimits;
            }
        }
    }

    /// <typeparam name="T">class must derive from Rendario.Common.Quantities.Quantity</typeparam>
    public class ObjectModelControlItemFloatNoDegauss<T> : ObjectModelControlItemFloat<T> where T: Quantity, new()
    {
        /// <summary>
        /// Uses the two-argument base constructor, so the instance starts with a target of zero and
        /// limits of plus or minus 100000 in the cache unit.
        /// </summary>
        public ObjectModelControlItemFloatNoDegauss(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public T TargetValueNoDegauss
        {
            set
            {
                // Only records the call name and the value text; TargetValue and its event are
                // untouched. A null value throws when ToString is called.
                LogObjectModelMethodCall("SetTargetValueNoDegauss", value.ToString());
            }
        }
    }

    /// <summary>
    /// This class is essentially a copy of ObjectModelControlItemFloat except that it derives
    /// from "ObjectModelObject" instead of "ObjectModelControlItemFloat" which allows it to
    /// be used with Quantity<T> values.
    /// </summary>
    /// <typeparam name="T">class must derive from Rendario.Common.Quantities.Quantity</typeparam>
    public class ObjectModelControlItemFloat<T> : ObjectModelObject where T : Quantity, new()
    {
        private T targetValue;
        private T sensitivity;
        private Limits<T> logicalLimits;

        public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // All three quantities are built in the unit of the shared cache instance: the target
            // starts at 0, the limits at plus or minus 100000, and the sensitivity at 0.0002425.
            targetValue = (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0);
            logicalLimits = new Limits<T>((T)QuantityDimensionCache.QuantityFrom(cache.Unit, -100000), (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 100000));
            sensitivity = (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0002425);

        }

        public ObjectModelControlItemFloat(object theObject, string objectName)
            : base(theObject, objectName)
        {
            targetValue    = (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0);
            // This object-based constructor uses plus or minus 1e6, ten times the range of the
            // session-based constructors.
            logicalLimits  = new Limits<T>((T)QuantityDimensionCache.QuantityFrom(cache.Unit, -1e6), (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 1e6));
            sensitivity    = (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0002425);
        }

        public ObjectModelControlItemFloat(ISessionInformation sessionInfo, string objectName, T initialTargetValue, Limits<T> limits)
            : base(sessionInfo, objectName)
        {
            // The supplied start value is assigned without the limit check the setter applies,
            // while sensitivity still takes its default.
            targetValue = initialTargetValue;
            logicalLimits = limits;
            sensitivity = (T)QuantityDimensionCache.QuantityFrom(cache.Unit, 0.0002425);
        }

        public event EventHandler<EventArgs<bool>> AbortableChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<int>> Error
        {
            add { }
            remove { }
        }

        public event EventHandler Finished
        {
            add { }
            remove { }
        }

        /// <summary>
        /// The only event here that stores handlers; the TargetValue setter raises it after storing
        /// a changed value.
        /// </summary>
        public event EventHandler<EventArgs<T>> TargetValueChanged;

        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<T>> MeasuredValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<T>> ActualValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<Limits<T>>> LogicalLimitsChanged
        {
            add { }
            remove { }
        }

        public void SetTargetValue(double value, CallType type)
        {

        }

        /// <summary>
        /// Minimal "functional" implementatation in order to provide non-null result from virtual TargetValue.
        /// </summary>
        public virtual T TargetValue
        {
            get { return targetValue; }
            set
            {
                // Uses the Quantity comparison operators with inclusive bounds; an out-of-range
                // value throws before anything changes, so no event fires.
                if (value < logicalLimits.Min || value > logicalLimits.Max)
                {
                    throw new ArgumentOutOfRangeException(string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value, logicalLimits.Min, logicalLimits.Max));
                }

                // The field is updated before handlers run, so a handler that reads TargetValue
                // sees the new value. Setting a value for which != is false raises nothing.
                if(value != targetValue)
                {
                    targetValue = value;
                    if(TargetValueChanged != null)
                        TargetValueChanged(this, new EventArgs<T>(targetValue));
                }
            }
        }

        /// <summary>
        /// Null return is to be avoided, so return a default value.
        /// </summary>
        public virtual T Sensitivity
        {
            // Has no setter, so it keeps the value chosen at construction.
            get { return sensitivity; }
        }

        /// <summary>
        /// Temporarily returning true for existing test cases that refer to this property.
        /// </summary>
        public virtual bool IsControllable
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// There is no feedback, so reflect back the TargetValue passed in.
        /// </summary>
        public virtual T ActualValue
        {
            get
            {
                return TargetValue;
            }
        }

        public virtual Limits<T> LogicalLimits
        {
            get
            {
                return logicalLimits;
            }
        }

        /// <summary>
        /// One default T per closed generic type, shared by every instance; its Unit supplies the
        /// unit for every quantity the constructors create.
        /// </summary>
        private static T cache = new T();

    }
}
