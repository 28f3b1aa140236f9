// Stands in for INanochemixNozzle of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Declares a nozzle control made of one wait call and four motion commands that take no
    /// arguments, each reached through its DispId, numbered 2 and then 5 through 8.
    /// </summary>
    public interface INanochemixNozzle
    {
        /// <summary>
        /// The state mask and the time-out pass in only. The result is an enNanochemixNozzleState,
        /// and the declaration does not say how a time-out shows in it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        enNanochemixNozzleState WaitForState([System.Runtime.InteropServices.InAttribute()] enNanochemixNozzleState StateMask, [System.Runtime.InteropServices.InAttribute()] int TimeOut);

        /// <summary>
        /// Home, Extend, Retract and Stop return nothing, so WaitForState is the one member here
        /// that hands a state back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Home();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Extend();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Retract();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Stop();
    }
}
