/*
 * Holds a value of type T in memory and raises ActualValueChanged only when a set stores a value
 * that differs by object.Equals; IsAvailable is always true.
 */
using Rendario.Applications.SAL;
using System;

namespace Rendario.Applications.SAL.RetractableDevices
{
    public class ActualValueImpl<T> : IActualValue<T>, IIsAvailable
    {
        private T actualValue;

        public bool IsAvailable { get { return true; } }

        public T ActualValue
        {
            get
            {
                return this.actualValue;
            }
            set
            {

                // Setting an equal value, including null over null, changes nothing and raises no
                // event.
                if (!object.Equals(this.actualValue, value))
                {  
                    this.actualValue = value;
                    // Copying the handler to a local means the null check and the call use the
                    // same delegate even if a subscriber detaches in between.
                    var changed = ActualValueChanged;
                    if (changed != null)
                    {
                        changed(this, new Rendario.EventArgs<T>(this.actualValue));
                    }
                }
            }
        }

        public event EventHandler<Rendario.EventArgs<T>> ActualValueChanged;
    }
}
