// Enumeration of the microscope access layer's shared data types that no part holds; its members are the ones its callers use:
// the state of the touch alarm, armed or triggered.
namespace Rendario.Applications.SAL.SharedDataTypes
{
    public enum TouchAlarmState
    {
        ArmOff,
        ArmOn,
        ArmLock,
        ArmUnlock,
        TriggerOff,
        TriggerOn
    }
}
