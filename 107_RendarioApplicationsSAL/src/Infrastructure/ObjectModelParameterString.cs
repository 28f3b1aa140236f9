/*
 * Holds a string parameter guarded by a lock, and raises ActualValueChanged only when a set
 * actually changes the text. The lock object can be supplied, so several parameters can share one
 * lock.
 */
using System;
using Rendario.Applications.SAL.OM;


namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelParameterString : ObjectModelObject, IParameterString
    {
        /// <summary>
        /// Replaced by the constructors that take lockObject; the other constructors keep this
        /// private instance.
        /// </summary>
        protected object lockObject = new object();
        private string actualValue = "";

        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName) : base(
            sessionInfo, objectName)
        {
        }

        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName,
            object lockObject) : base(sessionInfo, objectName)
        {
            this.lockObject = lockObject;
        }

        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName,
            string initialActualValue)
            : base(sessionInfo, objectName)
        {
            actualValue = initialActualValue;
        }

        /// <summary>
        /// Stores the integer as the text produced by int.ToString().
        /// </summary>
        public ObjectModelParameterString(ISessionInformation sessionInfo, string objectName,
            int initialActualValue, object lockObject) : this(sessionInfo, objectName, initialActualValue.ToString())
        {
            this.lockObject = lockObject;
        }

        public event EventHandler<EventArgs<string>> ActualValueChanged;

        #region IParameterString Members

        public virtual string ActualValue
        {
            get
            {
                lock (lockObject)
                {
                    return actualValue;
                }
            }
            set
            {
                bool actualValueChanged = false;
                // Only the compare-and-store runs under the lock, and the event is raised after
                // the lock is released, so handlers never run while it is held.
                lock (lockObject)
                {
                    // Strings compare by value, so assigning equal text raises no event.
                    if (actualValue != value)
                    {
                        actualValue = value;
                        actualValueChanged = true;
                    }
                }

                if (actualValueChanged)
                {
                    // raise events
                    var handler = ActualValueChanged;
                    if (handler != null)
                    {
                        // Carries the assigned value, which another thread may already have
                        // replaced by the time handlers run.
                        handler(this, new EventArgs<string>(value));
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Subscriptions are discarded, so this event never fires.
        /// </summary>
        public event EventHandler<EventArgs<AccessType>> AccessibleChanged
        {
            add { }
            remove { }
        }
    }
}
