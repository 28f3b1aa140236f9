/*
 * Exposes a floating-point object model parameter as a quantity of type T. Each read takes the raw
 * double from OMObject through IParameterFloat and wraps it in T's unit, and each write converts
 * the T back to double. COM failures on reads become SALException. Rejected writes go through
 * ExceptionClassifier, which can compare the value against LogicalLimits. The private events and
 * their handlers turn raw value, limit and access-type changes into T-typed or SAL-typed event
 * arguments in the same unit.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.XT.Common.gen;
using DataError = Rendario.Applications.SAL.SharedDataTypes.DataError;
using EventArgs = Rendario.EventArgs;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelParameterFloat<T> : ObjectModelObject where T : Quantity, new()
    {
        public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// There is one instance per closed type T, shared by all instances with that T. It is read
        /// only for its Unit, so every value this class produces is expressed in the unit that a
        /// default-constructed T carries.
        /// </summary>
        private static T cache = new T();

        public T ActualValue
        {
            get
            {
                try
                {
                    // The raw double is taken to be in cache.Unit, so a raw 5.0 becomes a T of 5
                    // in that unit. The cast to T relies on QuantityDimensionCache returning that
                    // type for that unit.
                    return (T) QuantityDimensionCache.QuantityFrom(cache.Unit,
                        ((IParameterFloat) OMObject).Value);
                }
                catch (COMException ex)
                {
                    // GetType().Name of a generic type carries its arity, so for this class the
                    // message reads "Cannot get the value of: ObjectModelParameterFloat`1." It
                    // keeps the COM exception as inner exception.
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
            }
            set
            {
                try
                {
                    ((IParameterFloat) OMObject).Value = (double) value;
                }
                catch (ArgumentException e)
                {
                    // Replace exception message with our own message
                    string modifiedMessage = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    // When canUseLogicalLimits is set, reading LogicalLimits here makes a second
                    // object model call and logs it. If that call fails, its SALException escapes
                    // from this throw in place of the classified exception.
                    throw canUseLogicalLimits
                        ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, modifiedMessage, value, LogicalLimits)
                        : ExceptionClassifier.MatchExceptionText(e, modifiedMessage);
                }
                catch (COMException e)
                {
                    // Replace exception message with our own message
                    string modifiedMessage = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    // COM failures on write are classified the same way as argument failures, with
                    // the same message.
                    throw canUseLogicalLimits
                        ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, modifiedMessage, value, LogicalLimits)
                        : ExceptionClassifier.MatchExceptionText(e, modifiedMessage);
                }
            }
        }

        public Limits<T> LogicalLimits
        {
            get
            {
                double value1, value2;

                try
                {
                    ((IParameterFloat) OMObject).Limits(out value1, out value2);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the limits of: {0}.", GetType().Name), ex);
                }

                // This is logged only after Limits succeeds. The numbers use the current culture,
                // so limits 0.5 and 2 show as "[out] min=0.5, [out] max=2", or with a comma
                // decimal separator in cultures that use one.
                string outputParameters = string.Format("[out] min={0}, [out] max={1}",
                    value1.ToString(), value2.ToString());

                LogObjectModelMethodCall("GetLogicalLimits", outputParameters);

                // Both ends are wrapped in the same cache.Unit as ActualValue, so values and
                // limits compare directly.
                return new Limits<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, value1),
                    (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value2));
            }
        }

        #region SAL Events

        /// <summary>
        /// Raised through ObjectModelFloat_OnLogicalLimitsChanged with both new limits converted to
        /// T.
        /// </summary>
        private event EventHandler<EventArgs<Limits<T>>> logicalLimitsChanged;

        private event EventHandler<EventArgs<T>> actualValueChanged;

        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        #endregion

        #region ObjectModel Events

        private void ObjectModelParameter_OnValueChanged(double newValue)
        {
            // Copying the delegate first means an unsubscribe on another thread between the null
            // check and the call cannot leave a null to invoke.
            var tempValueChanged = actualValueChanged;
            if (tempValueChanged != null)
            {
                tempValueChanged(this, new EventArgs<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, newValue)));
            }
        }


        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            EventHandler<EventArgs<AccessType>> tempAccessibleChanged = accessibleChanged;
            if (tempAccessibleChanged != null)
            {
                // ConvertAccessType.ToSAL maps the platform enAccessType to the SAL AccessType
                // before subscribers see it.
                tempAccessibleChanged(this,
                    new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        private void ObjectModelFloat_OnLogicalLimitsChanged(double value1, double value2)
        {
            EventHandler<EventArgs<Limits<T>>> tempLimitsChanged = logicalLimitsChanged;
            if (tempLimitsChanged != null)
            {
                // Both raw limits are converted in cache.Unit, matching what LogicalLimits
                // returns.
                tempLimitsChanged(this, new EventArgs<Limits<T>>(new Limits<T>(
                    (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value1),
                    (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value2))));
            }
        }

        #endregion
    }
}
