using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// This was implemented because signals based on primitive types (ie double) cannot be overridden
    /// to provide functionality for derived DataModel objectss.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ActualValueWritableDefault<T> : IsAvailableDefault, IActualValue<T>
        where T : struct
    {
        /// <summary>
        /// Restricted to structs, so the value can never be null and Equals is safe to call.
        /// </summary>
        protected T actualValue;

        #region IActualValue<T> Members

        /// <summary>
        /// Gets the current value of the actual property represented by the object.
        /// </summary>
        public virtual T ActualValue
        {
            get { return actualValue; }
            set 
            {
                // Setting the current value again raises no event.
                if (!actualValue.Equals(value))
                {
                    actualValue = value;

                    if (ActualValueChanged != null)
                    {
                        ActualValueChanged(this, new EventArgs<T>(actualValue));
                    }
                }
            }
        }

        public event EventHandler<EventArgs<T>> ActualValueChanged;

        #endregion
    }
}
