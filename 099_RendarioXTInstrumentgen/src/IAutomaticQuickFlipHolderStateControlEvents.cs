/*
 * Dispatch-only event interface for a holder state control. It reports current and target values,
 * completion, controllability, abortability, states becoming allowed or disallowed, errors and a
 * synchronized flag as an int.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The server calls by DispId, so the listing order here, which is not numeric, is harmless.
    /// Only IDs 1 to 9 must match the server.
    /// </summary>
    [TypeLibType((short) 0x1000), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("E37AF265-6910-404D-A852-D16C68EC23BB")]
    public interface IAutomaticQuickFlipHolderStateControlEvents
    {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnValueChanged([In] enAutomaticQuickFlipHolderState State);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTargetValueChanged([In] enAutomaticQuickFlipHolderState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void OnFinished();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void OnControllableChanged([In] bool Value);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAbortableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void OnStateAllowedChanged([In] enAutomaticQuickFlipHolderState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void OnStateDisallowedChanged([In] enAutomaticQuickFlipHolderState State);
        /// <summary>
        /// UnmanagedType.Error marks the int as an HRESULT value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        /// <summary>
        /// Value arrives as an int, unlike the bool flags above.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void _OnSynchronizedChanged([In] int Value);
    }
}
