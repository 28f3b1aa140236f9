// Stands in for INanochemixGas of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Declares a gas control made of one wait call and six commands that take no arguments. Each
    /// member carries a DispId, so late-bound IDispatch callers reach it by number rather than by
    /// name. The ids 3 and 6 through 11 leave 4 and 5 unused here.
    /// </summary>
    public interface INanochemixGas
    {
        /// <summary>
        /// The state mask and the int time-out are both marshalled in only. The result is an
        /// enNanochemixGasState, and the declaration fixes neither the time-out unit nor the value
        /// returned when the wait runs out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        enNanochemixGasState WaitForState([System.Runtime.InteropServices.InAttribute()] enNanochemixGasState StateMask, [System.Runtime.InteropServices.InAttribute()] int TimeOut);

        /// <summary>
        /// Standby, Inject, Off, Abort, Purge and Rinse take no arguments and return nothing, so
        /// these calls give a caller no result to check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Standby();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Inject();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Off();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Abort();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Purge();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Rinse();
    }
}
