/*
 * Declares the preference state control as a COM interface that is marked creatable. Calling new
 * on it creates a TemperatureStagePreferenceStateControlClass, and the listed event provider
 * bridges ITemperatureStagePreferenceStateControlEvents to ordinary .NET event subscriptions.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ITemperatureStagePreferenceStateControlEvents), typeof(ITemperatureStagePreferenceStateControlEvents_EventProvider)), Guid("e6e2a375-8c9f-4a6a-8031-999473589d9e"), TypeLibType(TypeLibTypeFlags.FCanCreate), CoClass(typeof(TemperatureStagePreferenceStateControlClass))]
    public interface TemperatureStagePreferenceStateControl : ITemperatureStagePreferenceStateControl, ITemperatureStagePreferenceStateControlEvents_Event
    {
    }
}
