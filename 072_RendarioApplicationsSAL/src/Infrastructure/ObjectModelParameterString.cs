using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Infrastructure
{

    /// <summary>
    /// Wraps a string-valued object model parameter and turns COM failures on read or write into
    /// SALException.
    /// </summary>
    public partial class ObjectModelParameterString : ObjectModelObject
    {
        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        public ObjectModelParameterString(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        { }


        /// <summary>
        /// Gets the actual value.
        /// </summary>
        /// <value>The actual value.</value>
        /// <exception cref="SALException"></exception>
        public string ActualValue
        {
            // The COM object must actually be a ParameterString; a different type fails the cast
            // with InvalidCastException, which is not caught here.
            get
            {
                try
                {
                    return ((ParameterString)OMObject).Value;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    // Only COMException is translated; the original is kept as the inner exception
                    // so the COM error code is not lost.
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), comException);
                }
            }
            set
            {
                try
                {
                    ((ParameterString)OMObject).Value = value;
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    throw new SALException(string.Format("Cannot set the value of: {0}.", this.GetType().Name), comException);
                }
            }
        }

        /// <summary>
        /// This event is raised when the SEM infrastructure tells us that the value of this
        /// parameter has changed.
        /// </summary>
        private event EventHandler<EventArgs<string>> actualValueChanged;

        /// <summary>
        /// Internal implementation of the valueChanged_event EventHandler
        /// </summary>
        /// <returns>The value of the parameter as a string.</returns>
        private string ObjectModelParameter_OnValueChanged()
        {
            return "";
        }

        /// <summary>
        /// This event is raised when the SEM infrastructure tells us that the accessible status of this
        /// object has changed.
        /// </summary>
        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        ///<summary>
        /// This method is registered to be called when the SEM infrastructure tells us that the value
        /// of this parameter has changed. We raise the valueChange event in response.
        /// </summary>
        private void ObjectModelParameter_OnValueChanged(string newValue)
        {
            // Copy the delegate first so a handler removed on another thread between the null
            // check and the call cannot cause a NullReferenceException.
            EventHandler<EventArgs<string>> handler = actualValueChanged;
            if (handler != null)
            {
                // The value passed on is the one supplied by the notification, not a fresh read of
                // ActualValue.
                handler(this, new EventArgs<string>(newValue));
            }
        }


        /// <summary>
        /// This method is registered to be called when the SEM infrastructure tells us that the accessible
        /// status of this parameter has changed. We raise the accessibleChanged event in response.
        /// </summary>
        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            // Same copy-then-invoke pattern as the value handler.
            EventHandler<EventArgs<AccessType>> handler = accessibleChanged;
            if (handler != null)
            {
                // The object model access type is converted to the SAL AccessType before
                // subscribers see it.
                handler(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }
    }
}
