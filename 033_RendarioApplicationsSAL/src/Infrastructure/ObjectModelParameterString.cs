/*
 * Wraps a string object model parameter, reading and writing text directly through
 * IParameterString. It can be bound by session information and object name, or to an existing
 * object model object. COM failures on either access become SALException naming the runtime type,
 * with the original as inner exception. Private events relay value and access-type changes.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using EventArgs = Rendario.EventArgs;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelParameterString : ObjectModelObject
    {
        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Binds to an object model object supplied by the caller instead of one looked up through
        /// a session.
        /// </summary>
        public ObjectModelParameterString(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        public string ActualValue
        {
            get
            {
                try
                {
                    return ((IParameterString) OMObject).Value;
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the value of: {0}.", GetType().Name), ex);
                }
            }
            set
            {
                try
                {
                    ((IParameterString) OMObject).Value = value;
                }
                catch (COMException ex)
                {
                    // Only COMException is wrapped. Any other failure of the write passes through
                    // unchanged.
                    throw new SALException(string.Format("Cannot set the value of: {0}.", GetType().Name), ex);
                }
            }
        }

        #region SAL Events

        private event EventHandler<EventArgs<string>> actualValueChanged;

        private string ObjectModelParameter_OnValueChanged()
        {
            return "";
        }

        private event EventHandler<EventArgs<AccessType>> accessibleChanged;

        #endregion

        #region ObjectModel Events

        private void ObjectModelParameter_OnValueChanged(string newValue)
        {
            // The local copy of the delegate avoids a null call if the last subscriber leaves
            // between the check and the invocation.
            var tempValueChanged = actualValueChanged;
            if (tempValueChanged != null)
            {
                tempValueChanged(this, new EventArgs<string>(newValue));
            }
        }

        private void ObjectModelParameter_OnAccessibleChanged(enAccessType accessType)
        {
            var tempAccessibleChanged = accessibleChanged;
            if (tempAccessibleChanged != null)
            {
                // The platform access type is mapped through ConvertAccessType.ToSAL before the
                // event is raised.
                tempAccessibleChanged(this, new EventArgs<AccessType>(ConvertAccessType.ToSAL(accessType)));
            }
        }

        #endregion
    }
}
