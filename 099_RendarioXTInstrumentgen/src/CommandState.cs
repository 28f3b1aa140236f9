/*
 * Command states numbered 0 to 2. Allowed has value 0, so a default-initialized variable reads as
 * CommandState_Allowed.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    public enum CommandState {
        
        CommandState_Allowed = 0,
        
        CommandState_NotAllowed = 1,
        
        CommandState_Busy = 2,
    }
}
