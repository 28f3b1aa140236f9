/*
 * Maps the six SAL touch alarm states one-to-one onto the platform enTouchAlarmState values and
 * back, so a state passed through both methods returns unchanged. Any value outside those six,
 * such as an integer cast to either enum, raises SALException instead of falling back to a
 * default.
 */
using Rendario.XT.Instrument.gen;
using TouchAlarmState = Rendario.Applications.SAL.SharedDataTypes.TouchAlarmState;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Touch alarm state helper methods.
    /// </summary>
    public static class TouchAlarmStateHelper
    {
        public static enTouchAlarmState GetPlatformTouchAlarmState(TouchAlarmState touchAlarmState)
        {
            // Each SAL state maps to the platform value with the matching name. A state added to
            // either enum needs a case here and in GetSALTouchAlarmState, or it reaches the throw.
            switch (touchAlarmState)
            {
                case TouchAlarmState.ArmOn:
                    return enTouchAlarmState.enTouchAlarmStateArmOn;
                case TouchAlarmState.ArmOff:
                    return enTouchAlarmState.enTouchAlarmStateArmOff;
                case TouchAlarmState.TriggerOn:
                    return enTouchAlarmState.enTouchAlarmStateTriggerOn;
                case TouchAlarmState.TriggerOff:
                    return enTouchAlarmState.enTouchAlarmStateTriggerOff;
                case TouchAlarmState.ArmUnlock:
                    return enTouchAlarmState.enTouchAlarmStateArmUnlock;
                case TouchAlarmState.ArmLock:
                    return enTouchAlarmState.enTouchAlarmStateArmLock;
                default:
                    // Formatting an undefined enum value prints its number, so a cast 42 gives "No
                    // touch alarm state of '42'".
                    throw new SALException(string.Format("No touch alarm state of '{0}'", touchAlarmState));
            }    
        }

        public static TouchAlarmState GetSALTouchAlarmState(enTouchAlarmState touchAlarmState)
        {
            // This switch is the exact inverse of GetPlatformTouchAlarmState.
            switch (touchAlarmState)
            {
                case enTouchAlarmState.enTouchAlarmStateArmOn:
                    return TouchAlarmState.ArmOn;
                case enTouchAlarmState.enTouchAlarmStateArmOff:
                    return TouchAlarmState.ArmOff;
                case enTouchAlarmState.enTouchAlarmStateTriggerOn:
                    return TouchAlarmState.TriggerOn;
                case enTouchAlarmState.enTouchAlarmStateTriggerOff:
                    return TouchAlarmState.TriggerOff;
                case enTouchAlarmState.enTouchAlarmStateArmUnlock:
                    return TouchAlarmState.ArmUnlock;
                case enTouchAlarmState.enTouchAlarmStateArmLock:
                    return TouchAlarmState.ArmLock;
                default:
                    // Both directions use the same message text, so only the printed value tells
                    // which enum was rejected.
                    throw new SALException(string.Format("No touch alarm state of '{0}'", touchAlarmState));
            }
        }

    }
}
