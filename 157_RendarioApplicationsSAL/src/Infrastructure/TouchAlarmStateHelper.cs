/*
 * Converts touch-alarm states between the SAL shared data type and the platform enumeration. The
 * five named states OK, ERROR, LIMIT, SERVICE and DISABLED map one to one in both directions. The
 * two methods differ for values outside these five: converting to the platform returns OK, while
 * converting to SAL throws SALException.
 */
using DataTypes = Rendario.Applications.SAL.SharedDataTypes;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    public static class TouchAlarmStateHelper
    {
        /// <summary>
        /// Maps each of the five SAL states to the platform state of the same name.
        /// </summary>
        public static enTouchAlarmState GetPlatformTouchAlarmState(DataTypes.TouchAlarmState touchAlarmState)
        {
            // Starts as OK and there is no default case, so a SAL value outside the five listed
            // states returns OK.
            enTouchAlarmState xTTouchAlarmState = enTouchAlarmState.enTouchAlarmState_OK;
            switch (touchAlarmState)
            {
                case DataTypes.TouchAlarmState.DISABLED:
                    xTTouchAlarmState = enTouchAlarmState.enTouchAlarmState_Disabled;
                    break;
                case DataTypes.TouchAlarmState.ERROR:
                    xTTouchAlarmState = enTouchAlarmState.enTouchAlarmState_Error;
                    break;
                case DataTypes.TouchAlarmState.LIMIT:
                    xTTouchAlarmState = enTouchAlarmState.enTouchAlarmState_Limit;
                    break;
                case DataTypes.TouchAlarmState.OK:
                    xTTouchAlarmState = enTouchAlarmState.enTouchAlarmState_OK;
                    break;
                case DataTypes.TouchAlarmState.SERVICE:
                    xTTouchAlarmState = enTouchAlarmState.enTouchAlarmState_Service;
                    break;
            }

            return xTTouchAlarmState;
        }

        /// <summary>
        /// Maps each of the five platform states to the SAL state of the same name.
        /// </summary>
        public static DataTypes.TouchAlarmState GetSALTouchAlarmState(enTouchAlarmState touchAlarmState)
        {
            DataTypes.TouchAlarmState SALTouchAlarmState = DataTypes.TouchAlarmState.OK;

            switch (touchAlarmState)
            {
                case enTouchAlarmState.enTouchAlarmState_OK:
                    SALTouchAlarmState = DataTypes.TouchAlarmState.OK;
                    break;
                case enTouchAlarmState.enTouchAlarmState_Error:
                    SALTouchAlarmState = DataTypes.TouchAlarmState.ERROR;
                    break;
                case enTouchAlarmState.enTouchAlarmState_Limit:
                    SALTouchAlarmState = DataTypes.TouchAlarmState.LIMIT;
                    break;
                case enTouchAlarmState.enTouchAlarmState_Service:
                    SALTouchAlarmState = DataTypes.TouchAlarmState.SERVICE;
                    break;
                case enTouchAlarmState.enTouchAlarmState_Disabled:
                    SALTouchAlarmState = DataTypes.TouchAlarmState.DISABLED;
                    break;
                // Platform values outside the five known states throw instead of falling back to a
                // default.
                default:
                    throw new SALException(string.Format("No touch alarm state of '{0}'", touchAlarmState));
            }

            return SALTouchAlarmState;
        }
    }
}
