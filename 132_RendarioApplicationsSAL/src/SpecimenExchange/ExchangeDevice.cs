/*
 * Exposes an object-model exchange device's name and state as read-only properties. Each read
 * fetches the IExchangeDevice from the base object again and returns its value directly, so
 * nothing is cached between reads.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class ExchangeDevice : ObjectModelObject
    {
        public ExchangeDevice(ISessionInformation sessionInfo, string objectName) : base(
            sessionInfo, objectName)
        {
        }

        public string Name
        {
            get
            {
                var exchangeDevice = GetOMObject<IExchangeDevice>();
                return exchangeDevice.GetName();
            }
        }

        public ExchangeDeviceState State
        {
            get
            {
                var exchangeDevice = GetOMObject<IExchangeDevice>();
                return exchangeDevice.GetState();
            }
        }
    }
}
