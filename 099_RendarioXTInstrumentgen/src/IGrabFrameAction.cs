/*
 * Extends IAction with several ways to start a frame grab, each taking more scan and image
 * parameters than the one before it, plus Abort and Cancel. In every Start variant the enCallType
 * comes last, so the caller always chooses the call type. StartEx takes width, height, depth,
 * dwell time and frame count. StartAdvanced adds line integration and scan interlacing.
 * StartAdvanced2 adds drift correction and continuous scan. StartAdvanced3 replaces the plain
 * sizes with a scan width, an X and Y scan offset and image dimensions. StartAdvanced4 adds
 * AverageFrames after the frame count.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(4160)]
    [Guid("8FBEBAE4-3151-4775-89FD-7265EC1CF162")]
    [ComImport]
    public interface IGrabFrameAction : IAction
    {
        /// <summary>
        /// Start, Abort and Cancel are declared here in vtable order because a ComImport interface
        /// builds its vtable only from its own members; moving them shifts every slot after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([In] enCallType CallType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Abort();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cancel();
        /// <summary>
        /// The new start variants use DispIds 100 to 104, clear of the low numbers used by the
        /// members above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void StartEx([In] int Width, [In] int Height, [In] int Depth, [In] double DwellTime, [In] int FrameCount, [In] enCallType CallType);
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartAdvanced([In] int Width, [In] int Height, [In] int Depth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] enCallType CallType);
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartAdvanced2([In] int Width, [In] int Height, [In] int Depth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] enCallType CallType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void StartAdvanced3([In] double ScanWidth, [In] double ScanOffsetX, [In] double ScanOffsetY, [In] int ImageWidth, [In] int ImageHeight, [In] int ImageDepth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] enCallType CallType);
        /// <summary>
        /// AverageFrames sits between FrameCount and LineIntegration, so positional callers moving
        /// up from StartAdvanced3 must insert it there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void StartAdvanced4([In] double ScanWidth, [In] double ScanOffsetX, [In] double ScanOffsetY, [In] int ImageWidth, [In] int ImageHeight, [In] int ImageDepth, [In] double DwellTime, [In] int FrameCount, [In] bool AverageFrames, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] enCallType CallType);
    }
}
