/*
 * Holds the numeric ID for the measurement-changed event, starting at 1.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    public enum PeriodicMeasurementEventIDs
    {
        
        event_MeasurementChanged = 1,
    }
}
