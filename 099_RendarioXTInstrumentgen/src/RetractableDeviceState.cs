#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Includes the transitional Inserting and Retracting states, so test for the final state
    /// rather than inequality with the start state.
    /// </summary>
    public enum RetractableDeviceState
    {
        
        /// <summary>
        /// Zero means the device is unavailable, not retracted.
        /// </summary>
        enRetractableDeviceState_Unavailable = 0,
        
        enRetractableDeviceState_Retracted = 1,
        
        enRetractableDeviceState_Inserting = 2,
        
        enRetractableDeviceState_Inserted = 3,
        
        enRetractableDeviceState_Retracting = 4,
        
        enRetractableDeviceState_Error = 5,
        NotAvailable = enRetractableDeviceState_Unavailable,

        NotInserted = enRetractableDeviceState_Retracted,

        Inserted = enRetractableDeviceState_Inserted,

        Moving = 6,

        Initialising = 7,

        Undefined = 8,
    }
}
