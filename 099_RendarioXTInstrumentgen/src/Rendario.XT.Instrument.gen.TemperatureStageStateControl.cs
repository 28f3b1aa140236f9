/*
 * Declares the temperature stage state control as a COM interface with events. Calling new on it
 * creates a TemperatureStageStateControlClass through the CoClass attribute.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, CoClass(typeof(TemperatureStageStateControlClass)), ComEventInterface(typeof(ITemperatureStageStateControlEvents), typeof(ITemperatureStageStateControlEvents_EventProvider)), Guid("3cdf5782-ccfd-4e41-bff6-e8c3493c6182")]
    public interface TemperatureStageStateControl : ITemperatureStageStateControl, ITemperatureStageStateControlEvents_Event
    {
    }
}
