/*
 * Declares the bias preset control as a COM interface. Calling new on it creates a
 * TemperatureStageBiasPresetControlClass, and its events are wired to COM connection points
 * through the listed event provider.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, Guid("ce287a9a-518f-40e2-8621-4467f371033f"), CoClass(typeof(TemperatureStageBiasPresetControlClass)), ComEventInterface(typeof(ITemperatureStageBiasPresetControlEvents), typeof(ITemperatureStageBiasPresetControlEvents_EventProvider))]
    public interface TemperatureStageBiasPresetControl : ITemperatureStageBiasPresetControl, ITemperatureStageBiasPresetControlEvents_Event
    {
    }
}
