/*
 * Holds one value of type T that always reports itself available, and raises ActualValueChanged
 * with the new value each time a set really changes it.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
    public class ActualValueImpl<T> : IActualValue<T>
    {
        private T actualValue;

        public bool IsAvailable
        {
            get { return true; }
        }

        public T ActualValue
        {
            get
            {
                return actualValue;
            }

            set
            {
                // object.Equals copes with null on either side, so setting null over null, or an
                // equal value, raises no event.
                if (!object.Equals(actualValue, value))
                {
                    actualValue = value;
                    if (this.ActualValueChanged != null)
                    {
                        this.ActualValueChanged(this, new Rendario.EventArgs<T>(actualValue));
                    }
                }
            }
        }

        public event EventHandler<Rendario.EventArgs<T>> ActualValueChanged;

        public ActualValueImpl()
        {

        }

    }
}
