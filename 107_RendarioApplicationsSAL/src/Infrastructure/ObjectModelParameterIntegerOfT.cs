/*
 * Holds a quantity-typed parameter and checks assignments against logical limits. The default
 * value is zero, and the default limits run from -1000000 to 100000 in T's unit. All three
 * defaults are built from one static T instance used to obtain that unit. Event subscriptions are
 * accepted and discarded, so none of the four events ever fires.
 */
using System;
using System.Linq;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelParameterInteger<T> : ObjectModelObject where T : Quantity, new()
    {
        /// <summary>
        /// Shared by all instances with the same T; only its Unit is read, to seed the defaults
        /// below.
        /// </summary>
        private static T cache = new T();
        protected T actualValue = (T) QuantityDimensionCache.QuantityFrom(cache.Unit, 0);
        private Limits<T> logicalLimits = new Limits<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, -1000000),
            (T) QuantityDimensionCache.QuantityFrom(cache.Unit, 100000));

        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName,
            T initialActualValue, Limits<T> limits)
            : base(sessionInfo, objectName)
        {
            actualValue = initialActualValue;
            logicalLimits = limits;
        }

        public event EventHandler<EventArgs<T>> ValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<AccessType>> AccessibleChanged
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

        public virtual T ActualValue
        {
            get { return actualValue; }
            set
            {
                // Limits are inclusive, so a value equal to Min or Max is accepted. The
                // constructor does not check them, so an initial value outside the limits is
                // stored as given.
                if (value < logicalLimits.Min || value > logicalLimits.Max)
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("value {0} not within logical limits (Min:{1} Max:{2})", value,
                            logicalLimits.Min, logicalLimits.Max));
                }

                actualValue = value;
            }
        }

        /// <summary>
        /// Read-only; within this class the limits are set only by the constructor.
        /// </summary>
        public Limits<T> LogicalLimits
        {
            get { return logicalLimits; }
        }
    }
}
