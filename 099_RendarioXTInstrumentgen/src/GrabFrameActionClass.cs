/*
 * Wraps a COM frame-grab action that .NET code can drive either through its typed interface or
 * through the shared IAction contract. The typed interface offers Start plus a ladder of StartEx
 * and StartAdvanced to StartAdvanced4, each taking more acquisition settings than the last. The
 * IAction members, implemented explicitly, expose state, progress, timing, conditions and
 * parameters. Action events come through an events interface that lives in the
 * Rendario.XT.Common.gen assembly. Every member is forwarded by the runtime to the COM object.
 */
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// The events interface is given by its assembly-qualified name because it is defined in
    /// another assembly; the trailing double null ends the list.
    /// </summary>
    [Guid("C4784E79-ACE5-48A3-B430-341610E9D881")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Common.gen.IActionEvents, Rendario.XT.Common.gen, Version=37.0.0.25368, " +
        "Culture=neutral, PublicKeyToken=null\0\0")]
    public class GrabFrameActionClass : IGrabFrameAction, GrabFrameAction, IActionEvents_Event, IAction
    {
        /// <summary>
        /// The DispIds on Start, Abort and Cancel (1, 5, 6) and on the Start variants (100 to 104)
        /// are what late-bound callers dispatch on and must match the COM object's dispatch table.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern void Start([In] enCallType CallType);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Abort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void Cancel();
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StartEx([In] int Width, [In] int Height, [In] int Depth, [In] double DwellTime, [In] int FrameCount, [In] enCallType CallType);
        /// <summary>
        /// Same as StartEx with LineIntegration and ScanInterlacing inserted before CallType.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StartAdvanced([In] int Width, [In] int Height, [In] int Depth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] enCallType CallType);
        /// <summary>
        /// Adds the DriftCorrected and ContinuousScan flags to the StartAdvanced list, again just
        /// before CallType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(102)]
        public virtual extern void StartAdvanced2([In] int Width, [In] int Height, [In] int Depth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] enCallType CallType);
        /// <summary>
        /// Adds ScanWidth, ScanOffsetX and ScanOffsetY at the front; the size fields become
        /// ImageWidth, ImageHeight and ImageDepth but keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(103)]
        public virtual extern void StartAdvanced3([In] double ScanWidth, [In] double ScanOffsetX, [In] double ScanOffsetY, [In] int ImageWidth, [In] int ImageHeight, [In] int ImageDepth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] enCallType CallType);
        /// <summary>
        /// Same as StartAdvanced3 with AverageFrames inserted after FrameCount; arguments are
        /// positional, so a caller moving up from StartAdvanced3 must shift every later argument by
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(104)]
        public virtual extern void StartAdvanced4([In] double ScanWidth, [In] double ScanOffsetX, [In] double ScanOffsetY, [In] int ImageWidth, [In] int ImageHeight, [In] int ImageDepth, [In] double DwellTime, [In] int FrameCount, [In] bool AverageFrames, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] enCallType CallType);
        /// <summary>
        /// The IAction members are explicit, so they are reachable only after casting to IAction;
        /// the same call on a GrabFrameActionClass reference resolves to the public Start, Abort or
        /// Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IAction.Start([In] enCallType CallType);
        extern bool IAction.IsStartable
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        extern bool IAction.IsCancellable
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        extern bool IAction.IsAbortable
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IAction.Abort();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        extern void IAction.Cancel();
        extern string IAction.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern enActionState IAction.State
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Conditions and Parameters come back as COM interface pointers, which the runtime wraps
        /// before handing them to the caller.
        /// </summary>
        extern Conditions IAction.Conditions
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Parameters IAction.Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern double IAction.TimeOutTime
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        extern double IAction.ExpectedExecutionTime
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        extern int IAction.Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Set-only: the event rate can be written through IAction but not read back through it.
        /// </summary>
        extern int IAction.MaximumEventsPerSecond
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
