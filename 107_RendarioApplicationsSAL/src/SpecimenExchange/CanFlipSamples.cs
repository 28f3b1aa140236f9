/*
 * Holds the flag for whether the current holder can flip samples. HolderInquiry writes it from its
 * holder table, and every write raises ActualValueChanged with the new value.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class CanFlipSamples : ICanFlipSamples
    {
        public bool IsAvailable => true;

        private bool canFlipSamples;

        public bool ActualValue
        {
            get
            {
                return canFlipSamples;
            }
            set
            {
                canFlipSamples = value;
                // Raised on every assignment, even when the value is unchanged; with no
                // subscribers, the null-conditional call skips it.
                actualValueChanged?.Invoke(this, new EventArgs<bool>(canFlipSamples));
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
