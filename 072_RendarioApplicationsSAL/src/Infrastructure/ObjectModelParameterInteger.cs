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
    public partial class ObjectModelParameterInteger : ObjectModelObject
    {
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

        /// <summary>
        /// Constructs a new <c>ObjectModelParameterInteger</c> instance from an ObjectModel prepared parameter.
        /// </summary>
        /// <param name="objectModelObject">A <c>ParameterInteger</c> prepared by the ObjectModel</param>
        /// <param name="objectName">Unique ObjectModel identification string.</param>
        public ObjectModelParameterInteger(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #endregion

        #region IParameterInteger implementation

        /// <summary>
        /// Gets the acutal (current) value of the parameter, from the object model.
        /// </summary>
        /// <value>The actual (current) value.</value>
        public int ActualValue
        {
            get
            {
                try
                {
                    // The integer passes straight through with no unit;
                    // ObjectModelParameterInteger<T> converts it to a quantity.
                    return ((IParameterInteger) (ParameterInteger) OMObject).Value;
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
                    ((IParameterInteger) (ParameterInteger) OMObject).Value = value;
                }
                catch (ArgumentException e)
                {
                    var msg = string.Format("Cannot set the target value of: {0}.", this.GetType().Name);
                    // The limits are read only when checking is enabled, so a failed set otherwise
                    // costs no extra object model call.
                    throw canUseLogicalLimits
                               ? ExceptionClassifier.MatchExceptionTextOrCheckBounds(e, msg, value, LogicalLimits)
                               : ExceptionClassifier.MatchExceptionText(e, msg);
                }
                catch (COMException e)
                {
                    // COM failures on set give a plain SALException without range classification.
                    throw new SALException(
                        string.Format("Cannot set the value of: {0}.", this.GetType().Name), e);
                }
            }
        }

        /// <summary>
        /// Gets the low and high value limits that this parameter can be set to
        /// </summary>
        public Limits<int> LogicalLimits
        {
            get
            {
                int min;
                int max;
                try
                {
                    ((IParameterInteger) (ParameterInteger) OMObject).Limits(out min, out max);
                }
                catch (COMException e)
                {
                    throw new SALException(
                        string.Format("Cannot get the limits of: {0}.", GetType().Name), e);
                }
                var logMessage=string.Format("[out] min={0}, [out] max={1}", min, max);
                // This logs under the name Limits, while the float classes use GetLogicalLimits.
                LogObjectModelMethodCall("Limits", logMessage);

                // Limits come straight from the object model with no rounding or unit conversion.
                return new Limits<int>(min, max);
            }
        }

        #endregion

        #region Event handlers

        private event EventHandler<EventArgs<Limits<int>>> logicalLimitsChanged;
        private event EventHandler<EventArgs<int>> actualValueChanged;
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        private void ObjectModelParameter_OnValueChanged(int newValue)
        {
            // The delegate is copied first so a concurrent unsubscribe between the check and the
            // call cannot cause a null call.
            var handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<int>(newValue));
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
        /// The integer limits are raised as given; value1 becomes the minimum and value2 the
        /// maximum.
        /// </summary>
        private void ObjectModelControlItemInt_OnLogicalLimitsChanged(int value1, int value2)
        {
            var handler = logicalLimitsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<Limits<int>>(new Limits<int>(value1, value2)));
            }
        }

        #endregion
    }
}
