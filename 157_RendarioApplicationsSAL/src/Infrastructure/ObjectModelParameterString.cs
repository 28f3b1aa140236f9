/*
 * Wraps a string parameter of the object model, which can be resolved by session and name or
 * passed in directly as an object. ActualValue reads and writes the value through the
 * IParameterString interface and turns COM failures into SALException. Two private events, for
 * value changes and access changes, are raised by the private handlers below, which pass the new
 * value or the converted access type to subscribers.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Class encapsulating the underlying OM object
    /// </summary>
    public class ObjectModelParameterString : ObjectModelObject
    {
        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ObjectModelParameterString(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        /// <summary>
        /// The error message names the runtime type of this wrapper, not the object-model object
        /// name, and keeps the COM exception as inner exception.
        /// </summary>
        public string ActualValue
        {
            get
            {
                try
                {
                    return ((Rendario.XT.Common.gen.IParameterString)this.OMObject).Value;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException(string.Format("Cannot get the value of: {0}.", this.GetType().Name), e);
                }
            }
            set
            {
                try
                {
                    ((Rendario.XT.Common.gen.IParameterString)this.OMObject).Value = value;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    throw new SALException(string.Format("Cannot set the value of: {0}.", this.GetType().Name), e);
                }
            }
        }


        /// <summary>
        /// Raised by the string overload of ObjectModelParameter_OnValueChanged with the new value.
        /// </summary>
        private event System.EventHandler<Rendario.EventArgs<string>> actualValueChanged;

        /// <summary>
        /// Parameterless overload that always returns an empty string.
        /// </summary>
        private string ObjectModelParameter_OnValueChanged()
        {
            return "";
        }

        private event System.EventHandler<EventArgs<AccessType>> accessibleChanged;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        private void ObjectModelParameter_OnValueChanged(string newValue)
        {
            System.EventHandler<EventArgs<string>> handler = this.actualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(newValue));
            }
        }

        /// <summary>
        /// Converts the object-model access type to the SAL AccessType through
        /// ConvertAccessType.ToSAL before raising accessibleChanged.
        /// </summary>
        private void ObjectModelParameter_OnAccessibleChanged(Rendario.XT.Common.gen.enAccessType accessType)
        {
            System.EventHandler<EventArgs<AccessType>> handler = this.accessibleChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }
    }
}
