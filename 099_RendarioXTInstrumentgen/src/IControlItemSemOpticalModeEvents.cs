/*
 * Declares what the native SemOpticalMode item reports back: a dispatch-only COM source interface
 * and a ComVisible(false) delegate mirroring each of its nine methods. Binding goes by DispId
 * through IDispatch rather than by vtable slot. Each DispId must match the native numbering, while
 * the declaration order may differ from it, as it does here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnAbortableChangedEventHandler([In] bool Value);

    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnControllableChangedEventHandler([In] bool Value);

    /// <summary>
    /// An HRESULT-style code, marshaled via UnmanagedType.Error.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnFinishedEventHandler();

    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnStateAllowedChangedEventHandler([In] enSemOpticalMode State);

    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnStateDisallowedChangedEventHandler([In] enSemOpticalMode State);

    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnTargetValueChangedEventHandler([In] enSemOpticalMode State);

    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents_OnValueChangedEventHandler([In] enSemOpticalMode State);

    /// <summary>
    /// Named with two underscores after the method's own leading underscore, and it takes an int
    /// argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemSemOpticalModeEvents__OnSynchronizedChangedEventHandler([In] int Value);

    [ComImport]
    [Guid("C973A438-40C0-4DE0-9D8A-E410AD9DC117")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemSemOpticalModeEvents
    {
        /// <summary>
        /// State changes, target changes and allowed or disallowed states all pass an
        /// enSemOpticalMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnValueChanged([In] enSemOpticalMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnTargetValueChanged([In] enSemOpticalMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OnFinished();

        /// <summary>
        /// Controllable and abortable changes pass the new flag as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnControllableChanged([In] bool Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnAbortableChanged([In] bool Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnStateAllowedChanged([In] enSemOpticalMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnStateDisallowedChanged([In] enSemOpticalMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        /// <summary>
        /// Numbered 1 despite its place last in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }
}
