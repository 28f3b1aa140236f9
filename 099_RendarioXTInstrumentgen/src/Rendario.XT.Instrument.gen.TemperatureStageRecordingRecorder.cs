/*
 * Declares the recording recorder as a creatable COM interface. Calling new on it creates a
 * TemperatureStageRecordingRecorderClass, and the listed event provider connects its recorder
 * events to .NET handlers.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComEventInterface(typeof(ITemperatureStageRecordingRecorderEvents), typeof(ITemperatureStageRecordingRecorderEvents_EventProvider)), CoClass(typeof(TemperatureStageRecordingRecorderClass)), Guid("d4597826-ac6a-4052-9995-8e10cad73f3a")]
    public interface TemperatureStageRecordingRecorder : ITemperatureStageRecordingRecorder, ITemperatureStageRecordingRecorderEvents_Event
    {
    }
}
