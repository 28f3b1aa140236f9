/*
 * Declares the temperature stage recording as a COM interface with events. Calling new on it
 * creates a TemperatureStageRecordingClass, and the event provider relays its COM events.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ITemperatureStageRecordingEvents), typeof(ITemperatureStageRecordingEvents_EventProvider)), CoClass(typeof(TemperatureStageRecordingClass)), Guid("1ccc3aeb-3bfb-4b4f-b460-67c3c0f9861f")]
    public interface TemperatureStageRecording : ITemperatureStageRecording, ITemperatureStageRecordingEvents_Event
    {
    }
    /// <summary>
    /// This factory interface declares no event interface, so it has no events; new creates a
    /// TemperatureStageRecordingFactoryClass.
    /// </summary>
    [ComImport, CoClass(typeof(TemperatureStageRecordingFactoryClass)), Guid("016c2999-da95-4c90-b936-e59b36a3ddfc")]
    public interface TemperatureStageRecordingFactory : ITemperatureStageRecordingFactory
    {
    }
}
