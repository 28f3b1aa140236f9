// Stands in for IPatternEngine of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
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
    /// Declares the pattern engine calls without managed bodies: MethodImplOptions.InternalCall
    /// leaves each implementation to the runtime, and each DispId fixes the number a late-bound
    /// caller dispatches on, so renumbering a member sends those callers to a different method.
    /// </summary>
    public interface IPatternEngine
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Start();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Pause();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Resume();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool IsStartable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        bool IsPausable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        bool IsResumable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool IsResetable();

        /// <summary>
        /// Returns a plain int rather than a pattern object, and nothing declared here gives its
        /// range or what value it takes when no pattern is active.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        int ActivePattern();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void CleaningCrossSectionMoveToNextLine();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void ProceedWithNextPattern();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        bool IsProceedableWithNextPattern();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void CleaningCrossSectionMoveToPreviousLine();

        /// <summary>
        /// Takes a single int, PatternID, marked [In] so the value travels only toward the callee
        /// and nothing is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void StartOnePass([In] int PatternID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void SyncBeamTravel([In] int IsStartable);
        /// <summary>
        /// This is the only member here with neither InternalCall nor a DispId; it is read-only and
        /// yields an enPatterningState.
        /// </summary>
        enPatterningState State { get; }
    }
}
