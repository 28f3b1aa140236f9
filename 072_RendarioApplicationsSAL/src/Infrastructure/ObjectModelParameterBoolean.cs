using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Logic for accessing and updating a read/write boolean parameter of the system's object model from SAL.
    /// </summary>
    public partial class ObjectModelParameterBoolean : ObjectModelObject
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor for boolean parameter from session information.
        /// </summary>
        /// <param name="sessionInfo">Microscope session provide component information.</param>
        /// <param name="objectName">Unique string identifier for the parameter.</param>
        public ObjectModelParameterBoolean(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Constructs a boolean parameter from an underlying constructed ObjectModel component.
        /// </summary>
        /// <param name="objectModelObject">A instance of a previously constructed ObjectModel parameter boolean. Should 
        /// be COM type castable to <c>IParameterBoolean</c>.</param>
        /// <param name="objectName">Unique string identifier for the parameter</param>
        public ObjectModelParameterBoolean(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        #endregion

        #region IParameterBoolean implementation

        /// <summary>
        /// Gets the acutal (current) value of the parameter, from the object model.
        /// </summary>
        /// <value>The actual (current) value.</value>
        public virtual bool ActualValue
        {
            get 
            {
                try
                {
                    // The double cast goes through the ParameterBoolean coclass to its interface;
                    // an object of another type fails with InvalidCastException, not COMException.
                    return ((IParameterBoolean)(ParameterBoolean)OMObject).Value;
                }
                catch (COMException e)
                {
                    // Only COMException is wrapped; a NotSupportedException from fetching OMObject
                    // reaches the caller as is.
                    throw new SALException(
                        string.Format("Cannot get the value of: {0}.", this.GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    ((IParameterBoolean)(ParameterBoolean)OMObject).Value = value;
                }
                catch (COMException e)
                {
                    // Unlike the numeric parameters, a rejected boolean set is not classified by
                    // message text; every COM failure becomes a plain SALException.
                    throw new SALException(
                        string.Format("Cannot set the value of: {0}.", this.GetType().Name), e);
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// These private events are raised only by the relay handlers below; with no subscribers
        /// attached the handlers do nothing.
        /// </summary>
        private event EventHandler<EventArgs<bool>> actualValueChanged;
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        private void ObjectModelParameter_OnValueChanged(bool newValue)
        {
            // The delegate is copied first so a subscriber removed on another thread between the
            // check and the call cannot cause a null call.
            var handler = actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<bool>(newValue));
            }
        }

        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            var handler = accessibleChanged;
            if (handler != null)
            {
                // An unrecognised object model access type is reported as readWrite by
                // ConvertAccessType.ToSAL.
                handler(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        #endregion
    }
}
