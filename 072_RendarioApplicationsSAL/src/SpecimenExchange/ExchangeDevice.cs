/*
 * Exposes a specimen exchange device's name and state, reading both from its object-model
 * counterpart on each property access.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class ExchangeDevice : ObjectModelObject
    {
        public ExchangeDevice(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public string Name
        {
            get { return GetOMObject<Rendario.XT.Instrument.gen.IExchangeDevice>().GetName(); }
        }

        public ExchangeDeviceState State
        {
            // The raw state is cast numerically with no lookup table, so ExchangeDeviceState must
            // keep the same numeric values.
            get { return (ExchangeDeviceState)GetOMObject<Rendario.XT.Instrument.gen.IExchangeDevice>().GetState();}
        }
    }
}
