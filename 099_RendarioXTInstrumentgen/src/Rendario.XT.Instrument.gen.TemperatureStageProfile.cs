/*
 * Declares the temperature profile as a creatable COM interface with events. Because it also
 * inherits IEnumerable, callers can iterate a profile directly with foreach.
 */
using System.Runtime.InteropServices;
using System.Collections;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ITemperatureStageProfileEvents), typeof(ITemperatureStageProfileEvents_EventProvider)), Guid("382efa4f-594c-4cc8-8c24-b563c02e9e12"), CoClass(typeof(TemperatureStageProfileClass)), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface TemperatureStageProfile : ITemperatureStageProfile, ITemperatureStageProfileEvents_Event, IEnumerable
    {
    }
}
