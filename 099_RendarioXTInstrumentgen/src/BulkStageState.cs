/*
 * Stage states are numbered 0 to 3. Uninitialized has value 0, so an unset or default-initialized
 * variable reads as Uninitialized.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    public enum BulkStageState {
        
        BulkStageState_Uninitialized = 0,
        
        BulkStageState_Ready = 1,
        
        BulkStageState_Moving = 2,
        
        BulkStageState_Error = 3,
    }
}
