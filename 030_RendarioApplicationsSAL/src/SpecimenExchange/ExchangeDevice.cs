/*
 * Reads the name and state of an exchange device from the object model. Each property fetches the
 * IExchangeDevice object afresh through GetOMObject on every read and returns what that object
 * reports. Nothing is cached in this class, so two reads can differ if the device changes between
 * them.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class ExchangeDevice : ObjectModelObject
    {
        public ExchangeDevice(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
        public string Name
        {
            get
            {
                var exchangeDevice = this.GetOMObject<IExchangeDevice>();
                return exchangeDevice.GetName();
            }
        }
        public ExchangeDeviceState State
        {
            get
            {
                var exchangeDevice = this.GetOMObject<IExchangeDevice>();
                return exchangeDevice.GetState();
            }
        }
    }
}
