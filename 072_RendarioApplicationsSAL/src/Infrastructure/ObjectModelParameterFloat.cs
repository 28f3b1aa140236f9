using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// The control item adapter accepts an ObjectName parameter that canonically identifies an  
    /// instance of a data type declared on the ObjectModel, or that ObjectName corresponding control item. 
    /// An instance of this is constructed in the C# code and access to it's fields are wrapped
    /// as a property.  Cannot Log to SAL.TestMonitoring because does not implement ISalInterface.
    /// </summary>
    public partial class ObjectModelParameterFloat : ObjectModelObject
    {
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

        /// <summary>
        /// Constructs a new <c>ObjectModelParameterFloat</c> instance from an ObjectModel prepared parameter.
        /// </summary>
        /// <param name="objectModelObject">A <c>ParameterFLoat</c> prepared by the ObjectModel</param>
        /// <param name="objectName">Unique ObjectModel identification string.</param>
        public ObjectModelParameterFloat(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #endregion

        #region IParameterFloat implementation

        /// <summary>
        /// Gets the acutal (current) value of the parameter, from the object model.
        /// </summary>
        /// <value>The actual (current) value.</value>
        public double ActualValue
        {
            get
            {
                try
                {
                    // The value is passed through as a double with no unit attached;
                    // ObjectModelParameterFloat<T> wraps it in a quantity instead.
                    return ((IParameterFloat)(ParameterFloat)OMObject).Value;
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the value of: {0}.", this.GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    ((IParameterFloat)(ParameterFloat)OMObject).Value = value;
                }
                catch (ArgumentException e)
                {
                    var msg = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);
                    
                    // When logical limits are enabled the rejected value is checked against a
                    // fresh limits read, so the error can say whether it was out of range.
                    throw canUseLogicalLimits
                               ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, msg, value, LogicalLimits)
                               : ExceptionClassifier.MatchExceptionText(e, msg);
                }
                catch (COMException e)
                {
                    // COM failures on set are not classified, unlike the generic version which
                    // runs them through the same classifier as ArgumentException.
                    throw new SALException(
                        string.Format("Cannot set the value of: {0}.", this.GetType().Name), e);
                }
            }
        }

        /// <summary>
        /// Gets the low and high value limits that this parameter can be set to.
        /// </summary>
        public Limits<double> LogicalLimits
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
                // A COM failure throws above before this line, so logging happens only after a
                // successful read.
                var logMessage=string.Format("[out] min={0}, [out] max={1}", min.ToString(), max.ToString());
                LogObjectModelMethodCall("GetLogicalLimits", logMessage);
                return new Limits<double>(min, max);
            }
        }

        #endregion

        #region Event handlers

        private event EventHandler<EventArgs<Limits<double>>> logicalLimitsChanged;
        private event EventHandler<EventArgs<double>> actualValueChanged;
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        /// <summary>
        /// The delegate is copied first so a concurrent unsubscribe between the check and the call
        /// cannot cause a null call.
        /// </summary>
        private void ObjectModelParameter_OnValueChanged(double newValue)
        {
            var handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<double>(newValue));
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

        /// <summary>
        /// The first value is taken as the minimum and the second as the maximum, matching the
        /// Limits constructor order.
        /// </summary>
        private void ObjectModelFloat_OnLogicalLimitsChanged(double value1, double value2)
        {
            var handler = logicalLimitsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<Limits<double>>(new Limits<double>(value1, value2)));
            }
        }

        #endregion
    }
}
