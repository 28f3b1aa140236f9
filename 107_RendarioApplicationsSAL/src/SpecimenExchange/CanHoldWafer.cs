/*
 * Holds the flag for whether the current holder can hold a wafer. HolderInquiry copies it from the
 * matching table row, or writes false for an unknown ID.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class CanHoldWafer : ICanHoldWafer
    {
        public bool IsAvailable => true;

        private bool canHoldWafer;

        public bool ActualValue
        {
            get
            {
                return canHoldWafer;
            }
            set
            {
                canHoldWafer = value;
                // Raised on every write, including a repeat of the current value, so subscribers
                // cannot rely on it meaning a real change.
                actualValueChanged?.Invoke(this, new EventArgs<bool>(canHoldWafer));
            }
        }
        public event EventHandler<EventArgs<bool>> ActualValueChanged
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
        public event EventHandler<EventArgs<bool>> actualValueChanged;
    }
}
