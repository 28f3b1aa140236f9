/*
 * Holds whether the last written holder ID was found in HolderInquiry's table; it is true for a
 * match and false otherwise.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class IsHolderIDValid : IIsHolderIDValid
    {
        public bool IsAvailable => true;

        private bool isHolderIDValid;

        public bool ActualValue
        {
            get
            {
                return isHolderIDValid;
            }
            set
            {
                isHolderIDValid = value;
                // Raised on every write, and raised before the other holder fields are updated for
                // the same ID.
                actualValueChanged?.Invoke(this, new EventArgs<bool>(isHolderIDValid));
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
