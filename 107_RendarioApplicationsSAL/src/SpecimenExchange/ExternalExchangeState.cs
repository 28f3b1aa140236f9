/*
 * Observable load-lock exchange state for the exterior loader, which sets it to Pumped after a
 * simulated load and back to Idle after an unload. Each write through ActualValue stores the value
 * and then notifies subscribers with it.
 */
using Rendario.EventArgs;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class ExternalExchangeState : IExternalExchangeState
    {
        public ExternalExchangeState(LoadlockExternalExchangeDeviceState initialExchangeState)
        {
            // Writes the backing field directly, so construction raises no ActualValueChanged.
            ExternalExchangeStateActualValue = initialExchangeState;
        }


        #region IExternalExchangeState Implementation

        private LoadlockExternalExchangeDeviceState ExternalExchangeStateActualValue;
        public LoadlockExternalExchangeDeviceState ActualValue
        {
            get
            {
                return ExternalExchangeStateActualValue;
            }
            set
            {
                ExternalExchangeStateActualValue = value;
                // Raised on every write, including a repeat of the current state, with the stored
                // value as data.
                actualValueChanged?.Invoke(this, new EventArgs<LoadlockExternalExchangeDeviceState>(ExternalExchangeStateActualValue));
            }
        }

        public event EventHandler<EventArgs<LoadlockExternalExchangeDeviceState>> ActualValueChanged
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
        public event EventHandler<EventArgs<LoadlockExternalExchangeDeviceState>> actualValueChanged;

        public bool IsAvailable { get => true; }
        #endregion
    }
}
