using System;
using Rendario.Applications.SAL.OM;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Offline boolean control: every event discards its subscribers and SetTargetValue does
    /// nothing.
    /// </summary>
    public class ObjectModelControlItemBoolean : ObjectModelObject
    {
        public ObjectModelControlItemBoolean(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public event EventHandler<EventArgs<bool>> AbortableChanged 
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<int>> Error
        {
            add { }
            remove { }
        }

        public event EventHandler Finished
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<bool>> TargetValueChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add { }
            remove { }
        }

        public event EventHandler<EventArgs<bool>> ActualValueChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// The CallType is ignored and the target is unchanged; use the TargetValue setter to
        /// change it.
        /// </summary>
        public void SetTargetValue(bool value, CallType type)
        {

        }

        // Target value that defaults to true to avoid NullReferences in existing implementations that do
        // not override the TargetValue property provided by the interface.
        bool targetValue = true;
        public virtual bool TargetValue
        {
            get 
            { 
                return targetValue; 
            }
            set 
            { 
                targetValue = value; 
            }
        }

        public virtual bool IsControllable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only returns the boolean aspect of the actual value since no real sensitivity is defined
        /// on a boolean value.
        /// </summary>
        public virtual bool ActualValue
        {
            // Always true, whatever TargetValue has been set to.
            get
            {
                return true;
            }
        }
    }
}
