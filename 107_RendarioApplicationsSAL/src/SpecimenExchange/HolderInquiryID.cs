/*
 * Holds the integer holder ID. Writing it drives HolderInquiry, which subscribes to
 * ActualValueChanged and fills the other holder properties from its table.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderInquiryID : IHolderInquiryID
    {
        public bool IsAvailable => true;

        private int holderInquiryID;

        public int ActualValue
        {
            get
            {
                return holderInquiryID;
            }
            set
            {
                holderInquiryID = value;
                // Fires on each write, so re-writing the same ID reruns the lookup and re-raises
                // every dependent property's event.
                actualValueChanged?.Invoke(this, new EventArgs<int>(holderInquiryID));
            }
        }
        public event EventHandler<EventArgs<int>> ActualValueChanged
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
        public event EventHandler<EventArgs<int>> actualValueChanged;
    }
}
