/*
 * Reports the state of the load lock's external exchange device by reading an external-transfer
 * control item from the object model. It also declares an event that carries state changes.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class ExternalExchangeState : ObjectModelObject, IExternalExchangeState
    {
        public ExternalExchangeState(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public LoadlockExternalExchangeDeviceState ActualValue
        {
            get
            {
                var controlItem = GetOMObject<IControlItemExternalTransferState>();

                // The cast maps the control item's raw Value onto
                // LoadlockExternalExchangeDeviceState by numeric value.
                return (LoadlockExternalExchangeDeviceState)controlItem.Value;
            }
        }
        public event System.EventHandler<EventArgs<LoadlockExternalExchangeDeviceState>> actualValueChanged;
        /// <summary>
        /// Converts the gen enLoadlockExternalExchange by enum cast, so both enums must keep
        /// matching numbers. It raises actualValueChanged only when a handler is attached.
        /// </summary>
        void ExternalExchangeState_OnValueChanged(enLoadlockExternalExchange state)
        {
            if (null != actualValueChanged)
                actualValueChanged(this, new EventArgs<LoadlockExternalExchangeDeviceState>((LoadlockExternalExchangeDeviceState)state));
        }
    }
}
