/*
 * Holds the wafer capacity as a double. HolderInquiry copies it from the matching table row, or
 * writes 0 for an unknown ID.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class WaferCapacity : IWaferCapacity
    {
        public bool IsAvailable => true;

        private double waferCapacity;

        public double ActualValue
        {
            get
            {
                return waferCapacity;
            }
            set
            {
                waferCapacity = value;
                // Raised on every assignment with the stored value, including a repeat of the same
                // capacity.
                actualValueChanged?.Invoke(this, new EventArgs<double>(waferCapacity));
            }
        }
        public event EventHandler<EventArgs<double>> ActualValueChanged
        {
            add
            {
                actualValueChanged += value;
            }

            remove
            {
                actualValueChanged -= value;
            }
        }
        public event EventHandler<EventArgs<double>> actualValueChanged;
    }
}
