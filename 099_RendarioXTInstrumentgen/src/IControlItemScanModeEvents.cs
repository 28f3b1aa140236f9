/*
 * Scan-mode change notifications from the native side, declared as an IDispatch-only COM
 * interface, along with nine delegates that copy each method's parameter list and are kept out of
 * COM. Dispatch calls land by DispId, so the numbers are the contract and the order of declaration
 * is free. Value and target changes, and allowed and disallowed states, all carry an enScanMode;
 * controllable and abortable changes carry a bool.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnAbortableChangedEventHandler([In] bool Value);

    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnControllableChangedEventHandler([In] bool Value);

    /// <summary>
    /// Marshaled with UnmanagedType.Error, so the int holds an HRESULT-style code.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnFinishedEventHandler();

    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnStateAllowedChangedEventHandler([In] enScanMode State);

    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnStateDisallowedChangedEventHandler([In] enScanMode State);

    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnTargetValueChangedEventHandler([In] enScanMode State);

    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents_OnValueChangedEventHandler([In] enScanMode State);

    /// <summary>
    /// The extra underscore comes from the method's leading underscore.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemScanModeEvents__OnSynchronizedChangedEventHandler([In] int Value);

    [ComImport]
    [Guid("E6682CD7-76CF-4EA3-B5A4-3DE83F289002")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemScanModeEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnValueChanged([In] enScanMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnTargetValueChanged([In] enScanMode State);

        /// <summary>
        /// Has DispId 9, the highest here, and no payload.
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

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnStateAllowedChanged([In] enScanMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnStateDisallowedChanged([In] enScanMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        /// <summary>
        /// Declared last but numbered 1, with an int payload unlike the bool flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }
}
