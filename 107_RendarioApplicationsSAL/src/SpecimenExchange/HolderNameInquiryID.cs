/*
 * Holds the holder name text. HolderInquiry sets it to the table name, such as "Standard" for ID
 * 1, or to "InValid" for an unknown ID.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderNameInquiryID : IHolderNameInquiryID
    {
        public bool IsAvailable => true;

        private string holderNameInquiryID;

        public string ActualValue
        {
            get
            {
                return holderNameInquiryID;
            }
            set
            {
                holderNameInquiryID = value;
                // Raised on every assignment, with no comparison against the previous name.
                actualValueChanged?.Invoke(this, new EventArgs<string>(holderNameInquiryID));
            }
        }
        public event EventHandler<EventArgs<string>> ActualValueChanged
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
        public event EventHandler<EventArgs<string>> actualValueChanged;
    }
}
