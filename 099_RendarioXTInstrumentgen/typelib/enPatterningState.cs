// Stands in for enPatterningState of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Values run from 0 in declaration order, so enPatterningState_idle is 0 and is what an
    /// unassigned field holds, and the last member, PatterningState_Uninitialized, is 34.
    /// </summary>
    public enum enPatterningState
    {
        enPatterningState_idle,
        enPatterningState_running,
        enPatteringState_Idle,
        enPatteringState_Paused,
        enPatteringState_Initializing,
        enPatteringState_Error,
        enPatteringState_StopCurrent,
        enPatteringState_StopAll,
        enPatteringState_Starting,
        enPatteringState_Running,
        enPatterningState_Pause,
        enPatterningState_Error,
        enPatterningState_Stop,
        enPatterningState_Run,
        enPatterningState_WaitData,
        enPatterningState_WaitLoop,
        enPatterningState_InitializationError,
        /// <summary>
        /// C# names are case-sensitive, so enPatterningState_Idle (17) is a separate member from
        /// enPatterningState_idle (0), and with enPatteringState_Idle (2), Idle (18) and
        /// PatterningState_Idle (28) these five idle names all compare unequal.
        /// </summary>
        enPatterningState_Idle,
        Idle,
        ReadyToPattern,
        Paused,
        Error,
        Pausing,
        Resetting,
        Resuming,
        Running,
        Starting,
        PatterningState_Error,
        PatterningState_Idle,
        PatterningState_Milling,
        PatterningState_MillingHold,
        PatterningState_Processing,
        PatterningState_ProcessingHold,
        PatterningState_Unknown,
        PatterningState_Uninitialized,
    }
}
