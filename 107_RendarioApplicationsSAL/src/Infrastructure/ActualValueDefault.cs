using System;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Holds a value and raises ActualValueChanged only when it really changes.
    /// </summary>
    public class ActualValueDefault<T> : IsAvailableDefault, IActualValue<T>
    {
        protected T actualValue;

        #region IActualValue<T> Members

        /// <summary>
        /// Gets the current value of the actual property represented by the object.
        /// 
        /// The T class defines the datatype used for the transfer (typically an enum or double)
        /// </summary>
        public virtual T ActualValue
        {
            get { return actualValue; }
        }

        /// <summary>
        /// Sets the value of the actual property represented by the object. Useful when value is
        /// set from an external source with an overridden method that internally calls SetValue.
        /// </summary>
        /// <param name="internalValue">Value to set</param>
        public void SetValue(T internalValue)
        {
            // object.Equals is used so that null values and reference types compare without
            // throwing.
            if (!object.Equals(actualValue, internalValue))
            {
                actualValue = internalValue;

                if (ActualValueChanged != null)
                {
                    ActualValueChanged(this, new EventArgs<T>(actualValue));
                }
            }
        }

        public event EventHandler<EventArgs<T>> ActualValueChanged;

        #endregion
    }
}
