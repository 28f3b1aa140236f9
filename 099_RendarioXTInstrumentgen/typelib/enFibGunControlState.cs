// Stands in for enFibGunControlState of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Values follow declaration order from 0. enFibGunControlStateFinish is 0, so it is also the
    /// default of any unassigned field of this type, and enFibGunControlState_HVRamping is 23.
    /// </summary>
    public enum enFibGunControlState
    {
        enFibGunControlStateFinish,
        enFibGunControlStateGunOn,
        enFibGunControlStateGunUnknown,
        enFibGunControlStateIdleCheck,
        enFibGunControlStateIdleClean,
        enFibGunControlStateIdleOff,
        enFibGunControlStateIdleUnknown,
        enFibGunControlStateInactivate,
        enFibGunControlStateIniCheck,
        enFibGunControlStateInitialize,
        enFibGunControlStateRestore,
        enFibGunControlStateTesting,
        /// <summary>
        /// The underscore-named members start here at 12. A member added anywhere above shifts
        /// these and every later number, which changes the member that any stored or passed integer
        /// maps to.
        /// </summary>
        enFibGunControlState_Off,
        enFibGunControlState_Stdby,
        enFibGunControlState_BeamInterlock,
        enFibGunControlState_SuppInterlock,
        enFibGunControlState_HVInterlock,
        enFibGunControlState_Tripped,
        enFibGunControlState_TrippedClosed,
        enFibGunControlState_TrippedOpen,
        enFibGunControlState_Undefined,
        enFibGunControlState_Emitting,
        enFibGunControlState_On,
        enFibGunControlState_HVRamping,
    }
}
