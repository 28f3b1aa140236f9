/*
 * Presents an integer object model parameter as a quantity of type T, converting between the
 * platform's whole numbers and T in the unit of a default T. Reads and limit queries pass the int
 * through QuantityDimensionCache. Writes go the other way, converting T to double and rounding to
 * int before storing. Rejected writes, whether reported as ArgumentException or COMException, go
 * through ExceptionClassifier and may be checked against LogicalLimits. Private events relay raw
 * value, limit and access-type changes as T-typed or SAL-typed event arguments.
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
    public class ObjectModelParameterInteger<T> : ObjectModelObject where T : Quantity, new()
    {
        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Shared per closed type T and used only for its Unit, so the int read from the object
        /// model is always interpreted in that unit.
        /// </summary>
        private static T cache = new T();

        public T ActualValue
        {
            get
            {
                try
                {
                    // The int is widened into a quantity in cache.Unit, so a raw 3 becomes a T of
                    // 3 in that unit.
                    return (T) QuantityDimensionCache.QuantityFrom(cache.Unit,
                        ((IParameterInteger) OMObject).Value);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
            }
            set
            {
                // An OverflowException from the rounding is neither an ArgumentException nor a
                // COMException, so it leaves this setter unwrapped.
                try
                {
                    // Converting through double and then to int rounds to the nearest whole number
                    // (halves to even), so 2.9 becomes 3 and -2.9 becomes -3; a value outside the
                    // int range throws an OverflowException.
                    var valueAsDouble = (Double) value;
                    ((IParameterInteger) OMObject).Value = Convert.ToInt32(valueAsDouble);
                }
                catch (ArgumentException e)
                {
                    // Replace exception message with our own message
                    string modifiedMessage = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    // The classifier receives the original T, not the rounded int. Setting 2.6
                    // sends 3 to the object model, but a bounds check reports 2.6 against the
                    // limits. Reading LogicalLimits here also makes a second object model call.
                    throw canUseLogicalLimits
                        ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, modifiedMessage, value, LogicalLimits)
                        : ExceptionClassifier.MatchExceptionText(e, modifiedMessage);
                }
                catch (COMException e)
                {
                    // Replace exception message with our own message
                    string modifiedMessage = string.Format("Cannot set the target value of: {0}.", GetType().Name);
                    // COM failures on write get the same message and the same optional bounds
                    // check as argument failures.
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
                int value1, value2;

                try
                {
                    ((IParameterInteger) OMObject).Limits(out value1, out value2);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the limits of: {0}.", GetType().Name), ex);
                }

                // Logged under "GetLogicalLimits" only after a successful query, for example as
                // "[out] min=1, [out] max=10".
                string outputParameters = string.Format("[out] min={0}, [out] max={1}",
                    value1.ToString(), value2.ToString());

                LogObjectModelMethodCall("GetLogicalLimits", outputParameters);

                // Both int limits are converted into T in cache.Unit, matching ActualValue, so a
                // raw range of 1 to 10 becomes T values of 1 and 10 in that unit.
                return new Limits<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, value1),
                    (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value2));
            }
        }

        #region SAL Events

        private event EventHandler<EventArgs<Limits<T>>> logicalLimitsChanged;

        private event EventHandler<EventArgs<T>> actualValueChanged;

        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        #endregion

        #region ObjectModel Events

        private void ObjectModelParameter_OnValueChanged(int newValue)
        {
            // The local copy keeps the null check and the call on the same delegate if subscribers
            // change concurrently.
            var tempValueChanged = actualValueChanged;
            if (tempValueChanged != null)
            {
                // Incoming ints are converted to T in the same unit before subscribers see them.
                tempValueChanged(this, new EventArgs<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, newValue)));
            }
        }


        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            EventHandler<EventArgs<AccessType>> tempAccessibleChanged = accessibleChanged;
            if (tempAccessibleChanged != null)
            {
                tempAccessibleChanged(this,
                    new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        /// <summary>
        /// Wraps both integer limits as T in cache.Unit before raising logicalLimitsChanged.
        /// </summary>
        private void ObjectModelFloat_OnLogicalLimitsChanged(int value1, int value2)
        {
            EventHandler<EventArgs<Limits<T>>> tempLimitsChanged = logicalLimitsChanged;
            if (tempLimitsChanged != null)
            {
                tempLimitsChanged(this, new EventArgs<Limits<T>>(new Limits<T>(
                    (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value1),
                    (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value2))));
            }
        }

        #endregion
    }
}
