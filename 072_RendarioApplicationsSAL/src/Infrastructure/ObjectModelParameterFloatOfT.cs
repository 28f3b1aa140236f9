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
    /// as a property.  Cannot Log to SAL.TestMonitoring because does not implement ISalInterface.
    /// </summary>
    public partial class ObjectModelParameterFloat<T> : ObjectModelObject where T : Quantity, new()
    {
        /// <summary>
        /// One default instance per closed generic type, used only for its Unit, so every
        /// conversion uses the same unit for T.
        /// </summary>
        private static T cache = new T();

        #region Constructors and destructors

        /// <summary>
        /// Constructs a new <c>ObjectModelParameterFloat</c> instance from a sessionInfo and a unique object
        /// identification string. The identification string is called objectName.
        /// </summary>
        /// <param name="sessionInfo">Microscope session information from the SAL.</param>
        /// <param name="objectName">Unique ObjectModel identification string.</param>
        public ObjectModelParameterFloat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion

        #region IParameterFloat implementation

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
                    // The raw double is read as being in T's default unit; a value of 2.5 becomes
                    // a T of 2.5 in cache.Unit.
                    return (T)
                        QuantityDimensionCache.QuantityFrom(cache.Unit, ((IParameterFloat) (ParameterFloat) OMObject).Value);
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
                    ((IParameterFloat)(ParameterFloat)OMObject).Value = (double)(Quantity)value;
                }
                catch (ArgumentException e)
                {
                    var msg = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);

                    // The bounds check needs LogicalLimits, which makes a second object model call
                    // while handling the failure.
                    throw canUseLogicalLimits
                               ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, msg, value, LogicalLimits)
                               : ExceptionClassifier.MatchExceptionText(e, msg);
                }
                catch (COMException e)
                {
                    var msg = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);

                    // COM failures are classified the same way as ArgumentException here, unlike
                    // the non-generic float class.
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
                double min;
                double max;
                try
                {
                    ((IParameterFloat)(ParameterFloat)OMObject).Limits(out min, out max);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the limits of: {0}.", this.GetType().Name), e);
                }
                var logMessage=string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
                LogObjectModelMethodCall("GetLogicalLimits", logMessage);
                // Both limits are converted with the same unit as the value, so a comparison
                // between them happens in one unit.
                return new Limits<T>((T)QuantityDimensionCache.QuantityFrom(cache.Unit, min), (T)QuantityDimensionCache.QuantityFrom(cache.Unit, max));
            }
        }

        #endregion

        #region Event handlers

        private event EventHandler<EventArgs<Limits<T>>> logicalLimitsChanged;
        private event EventHandler<EventArgs<T>> actualValueChanged;
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        private void ObjectModelParameter_OnValueChanged(double newValue)
        {
            var handler = actualValueChanged;
            if (handler != null)
            {
                // The event carries a quantity in cache.Unit, not the raw double from the object
                // model.
                handler(this, new EventArgs<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, newValue)));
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

        private void ObjectModelFloat_OnLogicalLimitsChanged(double value1, double value2)
        {
            var handler = logicalLimitsChanged;
            if (handler != null)
            {
                // value1 is the minimum and value2 the maximum, each converted to T the same way
                // as ActualValue.
                handler(this,
                        new EventArgs<Limits<T>>(new Limits<T>((T) QuantityDimensionCache.QuantityFrom(cache.Unit, value1),
                                                               (T) QuantityDimensionCache.QuantityFrom(cache.Unit, value2))));
            }
        }

        #endregion
    }
}
