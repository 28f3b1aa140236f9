/*
 * Declares the humidity state control as a COM interface. Calling new on it creates a
 * TemperatureStageHumidityStateControlClass, FCanCreate marks it creatable in the type library,
 * and the listed provider bridges its events.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ITemperatureStageHumidityStateControlEvents), typeof(ITemperatureStageHumidityStateControlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FCanCreate), CoClass(typeof(TemperatureStageHumidityStateControlClass)), Guid("e41bb2de-cf7c-47ca-af5f-75b6dda12858")]
    public interface TemperatureStageHumidityStateControl : ITemperatureStageHumidityStateControl, ITemperatureStageHumidityStateControlEvents_Event
    {
    }
}
