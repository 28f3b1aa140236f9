/*
 * Dispatch-only event interface for a socket state control. It reports current and target values,
 * completion, controllability, abortability, states becoming allowed or disallowed, errors and a
 * synchronized flag as an int.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The server calls by DispId, so only IDs 1 to 9 must match the server, not the order of
    /// declaration.
    /// </summary>
    [TypeLibType((short) 0x1000), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("D7E12E64-ADA0-49A0-9DD4-DB045D2D77C4"), ComImport]
    public interface IAutomaticQuickFlipSocketStateControlEvents
    {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnValueChanged([In] enAutomaticQuickFlipSocketState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void OnTargetValueChanged([In] enAutomaticQuickFlipSocketState State);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void OnFinished();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnControllableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void OnAbortableChanged([In] bool Value);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStateAllowedChanged([In] enAutomaticQuickFlipSocketState State);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnStateDisallowedChanged([In] enAutomaticQuickFlipSocketState State);
        /// <summary>
        /// UnmanagedType.Error marks the int as an HRESULT value.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        /// <summary>
        /// Value arrives as an int, unlike the bool flags above.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void _OnSynchronizedChanged([In] int Value);
    }
}
