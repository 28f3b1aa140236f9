/*
 * Declares the heat shield code control as a COM interface. Calling new on it creates a
 * TemperatureStageHeatShieldCodeControlClass, and the listed event provider links its .NET events
 * to the COM event interface.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, Guid("221cc70e-0343-4dab-bf46-69239bfda362"), CoClass(typeof(TemperatureStageHeatShieldCodeControlClass)), ComEventInterface(typeof(ITemperatureStageHeatShieldCodeControlEvents), typeof(ITemperatureStageHeatShieldCodeControlEvents_EventProvider))]
    public interface TemperatureStageHeatShieldCodeControl : ITemperatureStageHeatShieldCodeControl, ITemperatureStageHeatShieldCodeControlEvents_Event
    {
    }
}
