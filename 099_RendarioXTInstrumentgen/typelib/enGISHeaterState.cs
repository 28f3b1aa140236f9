// Stands in for enGISHeaterState of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Members carry no explicit values, so each gets its position counted from 0:
    /// GISHeaterState_Heater_Off is 0 and is also what an unassigned field of this type holds, and
    /// HS_Off is 27.
    /// </summary>
    public enum enGISHeaterState
    {
        GISHeaterState_Heater_Off,
        GISHeaterState_On,
        GISHeaterState_At_Standby,
        GISHeaterState_Heater_at_Ready,
        GISHeaterState_Nozzle_Temperature_Low,
        GISHeaterState_Heater_Short,
        GISHeaterState_Initializing,
        enHeaterCounterActing,
        enHeaterSuppressed,
        enHeaterActiveLimitExceeded,
        enHeaterActiveAtSetpoint,
        enHeaterState_NONE,
        enHeaterState_UNKNOWN,
        enHeaterOff,
        enGISHeaterState_Standby,
        enGISHeaterState_Active,
        enGISHeaterState_NoGasFlow,
        enGISHeaterState_Heating,
        enGISHeaterState_CoolingDown,
        enGISHeaterState_Invalid,
        enGISHeaterState_NoNeedle,
        /// <summary>
        /// The HS_ group takes 21 through 27, so HS_Off (27) never equals enHeaterOff (13) or
        /// GISHeaterState_Heater_Off (0), and a check against one spelling does not match the
        /// others.
        /// </summary>
        HS_Regulating,
        HS_NoTempFeedback,
        HS_MaxPowerReached,
        HS_AtSetPoint,
        HS_GISNotInstalled,
        HS_Error,
        HS_Off,
    }
}
