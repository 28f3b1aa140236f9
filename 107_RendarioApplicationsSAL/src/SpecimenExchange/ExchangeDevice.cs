/*
 * Base device whose Name is the runtime type name, e.g. "EFEMExchangeDevice", with State fixed at
 * Idle and IsAvailable fixed at true.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class ExchangeDevice : IExchangeDevice
    {
        public string Name { get => GetType().Name; }
        public ExchangeDeviceState State { get => ExchangeDeviceState.Idle; }
        public bool IsAvailable { get => true; }
    }
}
