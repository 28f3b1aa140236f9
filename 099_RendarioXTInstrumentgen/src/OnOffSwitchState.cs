/*
 * Names the on/off switch states 0 to 7. None is 0, so an unset field reads as None.
 */
namespace Rendario.XT.Instrument.gen
{
    public enum OnOffSwitchState
    {
        enOnOffSwitchState_None = 0,
        enOnOffSwitchState_Unknown = 1,
        enOnOffSwitchState_Off = 2,
        enOnOffSwitchState_SwitchingOn = 3,
        enOnOffSwitchState_On = 4,
        enOnOffSwitchState_SwitchingOff = 5,
        enOnOffSwitchState_Error = 6,
        enOnOffSwitchState_Offline = 7
    }
}
