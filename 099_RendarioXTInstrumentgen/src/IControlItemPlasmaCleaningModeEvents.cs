/*
 * Describes the notifications a plasma-cleaning mode item raises, as a dispatch-only COM source
 * interface, plus one delegate per notification with the same parameters. The native side calls
 * these through IDispatch::Invoke by DispId, so the DispIds, not the declaration order, bind each
 * call. Reordering members is harmless, but changing a DispId breaks delivery. The delegates are
 * not exposed to COM.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnAbortableChangedEventHandler([In] bool Value);

    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnControllableChangedEventHandler([In] bool Value);

    /// <summary>
    /// Error arrives as a 32-bit code marshaled with UnmanagedType.Error, the HRESULT form.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnFinishedEventHandler();

    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnStateAllowedChangedEventHandler([In] enPlasmaCleaningMode State);

    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnStateDisallowedChangedEventHandler([In] enPlasmaCleaningMode State);

    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnTargetValueChangedEventHandler([In] enPlasmaCleaningMode State);

    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents_OnValueChangedEventHandler([In] enPlasmaCleaningMode State);

    /// <summary>
    /// The double underscore is there because the matching method name itself starts with an
    /// underscore; its argument is an int, not a bool like the other flag events.
    /// </summary>
    [ComVisible(false)]
    public delegate void IControlItemPlasmaCleaningModeEvents__OnSynchronizedChangedEventHandler([In] int Value);

    [ComImport]
    [Guid("798E4AC1-DE57-41D4-BBA1-894497C2F79D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemPlasmaCleaningModeEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnValueChanged([In] enPlasmaCleaningMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnTargetValueChanged([In] enPlasmaCleaningMode State);

        /// <summary>
        /// Takes no arguments, unlike every other notification here.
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
        void OnStateAllowedChanged([In] enPlasmaCleaningMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnStateDisallowedChanged([In] enPlasmaCleaningMode State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

        /// <summary>
        /// Carries DispId 1 though it is declared last; dispatch matching ignores position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
    }
}
