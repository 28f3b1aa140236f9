/*
 * Pole-tip notifications as a dispatch-only COM source interface, with a matching
 * ComVisible(false) delegate for each of its nine methods. Because the interface is
 * InterfaceIsIDispatch, the native source reaches each method by its DispId through IDispatch.
 * Member order carries no meaning, while each DispId must stay as the native side numbers it.
 * State-bearing events take an enPoleTip; flag events take a bool.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnAbortableChangedEventHandler([In] bool Value);

    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnControllableChangedEventHandler([In] bool Value);

    /// <summary>
    /// The int is the error code itself, marshaled as an HRESULT-style value.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnFinishedEventHandler();

    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnStateAllowedChangedEventHandler([In] enPoleTip State);

    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnStateDisallowedChangedEventHandler([In] enPoleTip State);

    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnTargetValueChangedEventHandler([In] enPoleTip State);

    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents_OnValueChangedEventHandler([In] enPoleTip State);

    /// <summary>
    /// Unlike the bool flag events, synchronization reports an int.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemPoleTipEvents__OnSynchronizedChangedEventHandler([In] int Value);

    [ComImport]
    [Guid("11B9786F-D7C2-4D55-857F-D26F2221D9CF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemPoleTipEvents
    {
        /// <summary>
        /// DispIds run 4, 5, 9, 2, 3, 6, 7, 8, 1 in declaration order; only these numbers bind
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnValueChanged([In] enPoleTip State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnTargetValueChanged([In] enPoleTip State);

        /// <summary>
        /// This is the only notification without a payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OnFinished();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnControllableChanged([In] bool Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnAbortableChanged([In] bool Value);

        /// <summary>
        /// Allowed and disallowed notices each name one enPoleTip state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnStateAllowedChanged([In] enPoleTip State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnStateDisallowedChanged([In] enPoleTip State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }
}
