/*
 * Holds the default sample text for the current holder. HolderInquiry writes it from the table row
 * on a known ID, or writes "InValid" otherwise.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class DefaultSample : IDefaultSample
    {
        public bool IsAvailable => true;

        private string defaultSample;

        public string ActualValue
        {
            get
            {
                return defaultSample;
            }
            set
            {
                defaultSample = value;
                // Raised on every assignment, including null or a repeat of the current string.
                actualValueChanged?.Invoke(this, new EventArgs<string>(defaultSample));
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
