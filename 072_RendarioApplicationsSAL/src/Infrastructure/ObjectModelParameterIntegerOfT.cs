using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// The control item adapter accepts an ObjectName parameter that canonically identifies an  
    /// instance of a data type declared on the ObjectModel, or that ObjectName corresponding control item. 
    /// An instance of this is constructed in the C# code and access to it's fields are wrapped
    /// as a property.  
    /// </summary>
    public partial class ObjectModelParameterInteger<T> : ObjectModelObject where T:Quantity, new()
    {
        /// <summary>
        /// One default instance per closed generic type, used only for its Unit.
        /// </summary>
        private static T cache = new T();

        #region Constructors and destructors

        /// <summary>
        /// Constructs a new <c>ObjectModelParameterInteger</c> instance from a sessionInfo and a unique object
        /// identification string. The identification string is called objectName.
        /// </summary>
        /// <param name="sessionInfo">Microscope session information from the SAL.</param>
        /// <param name="objectName">Unique ObjectModel identification string.</param>
        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion

        #region IParameterInteger implementation

        /// <summary>
        /// Gets the acutal (current) value of the parameter, from the object model.
        /// </summary>
        /// <value>The actual (current) value.</value>
        public T ActualValue
        {
            get
            {
                try
                {
                    // The integer is widened to double and read in cache.Unit; 3 becomes a T of
                    // 3.0 in that unit.
                    return (T) QuantityDimensionCache.QuantityFrom(cache.Unit, (double) ((IParameterInteger) (ParameterInteger) OMObject).Value);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the value of: {0}.", GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    // Rounded to the nearest whole number, so 2.9 is sent as 3 and -2.9 as -3; a
                    // value outside the int range throws an OverflowException.
                    double d = (double)(Quantity)value;
                    ((IParameterInteger) (ParameterInteger) OMObject).Value = Convert.ToInt32(d);
                }
                catch (ArgumentException e)
                {
                    var msg = $"Cannot set the target value of: {GetType().Name}.";

                    // On rejection the original quantity value, not the truncated int, is checked
                    // against the limits.
                    throw canUseLogicalLimits
                               ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, msg, value, LogicalLimits)
                               : ExceptionClassifier.MatchExceptionText(e, msg);
                }
                catch (COMException e)
                {
                    var msg = $"Cannot set the target value of: {GetType().Name}.";

                    throw canUseLogicalLimits
                               ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, msg, value, LogicalLimits)
                               : ExceptionClassifier.MatchExceptionText(e, msg);
                }
            }
        }

        /// <summary>
        /// Gets the low and high value limits that this parameter can be set to
        /// </summary>
        public Limits<T> LogicalLimits
        {
            get
            {
                int min;
                int max;
                try
                {
                    ((IParameterInteger)(ParameterInteger)OMObject).Limits(out min, out max);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the limits of: {0}.", GetType().Name), e);
                }
                var logMessage=string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
                LogObjectModelMethodCall("GetLogicalLimits", logMessage);
                // The integer limits are converted to quantities in the same unit as ActualValue.
                return new Limits<T>((T)QuantityDimensionCache.QuantityFrom(cache.Unit, (double)min), (T)QuantityDimensionCache.QuantityFrom(cache.Unit, (double)max));
            }
        }

        #endregion

        #region Event handlers

        private event EventHandler<EventArgs<Limits<T>>> logicalLimitsChanged;
        private event EventHandler<EventArgs<T>> actualValueChanged;
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        private void ObjectModelParameter_OnValueChanged(int newValue)
        {
            var handler = actualValueChanged;
            if (handler != null)
            {
                // The event carries a quantity, so subscribers get the same type as ActualValue.
                handler(this, new EventArgs<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, (double) newValue)));
            }
        }

        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            var handler = accessibleChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        private void ObjectModelFloat_OnLogicalLimitsChanged(int value1, int value2)
        {
            var handler = logicalLimitsChanged;
            if (handler != null)
            {
                // value1 becomes the minimum and value2 the maximum, each converted like
                // ActualValue.
                handler(this, new EventArgs<Limits<T>>(new Limits<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, (double) value1), 
                                                                     (T) QuantityDimensionCache.QuantityFrom(cache.Unit, (double) value2))));
            }
        }

        #endregion
    }
}
