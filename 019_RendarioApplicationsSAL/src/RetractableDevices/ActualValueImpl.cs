/*
 * Keeps a value in memory that is always reported as available. Setting ActualValue stores the
 * value and raises ActualValueChanged with it only when the default equality comparer finds it
 * differs from the stored one, so repeated equal sets are silent.
 */
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.RetractableDevices
{
    public class ActualValueImpl<T> : IActualValue<T>
    {
        public bool IsAvailable
        {
            get { return true; }
        }

        private T actualValue;
        public T ActualValue
        {
            get
            {
                return actualValue;
            }
            set
            {
                if (EqualityComparer<T>.Default.Equals(actualValue, value) == false)
                {
                    actualValue = value;
                    // Reading the event into a local first means the null check and the call use
                    // the same delegate.
                    var handler = ActualValueChanged;
                    if (handler != null)
                    {
                        handler(this, new EventArgs<T>(actualValue));
                    }
                }
            }
        }

        public event EventHandler<EventArgs<T>> ActualValueChanged;
    }
}
