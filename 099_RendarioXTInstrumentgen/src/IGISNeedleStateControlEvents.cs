/*
 * Defines the outgoing event interface for needle state control, which a client implements to
 * receive notifications, along with one .NET delegate per event. The COM source calls these
 * methods through IDispatch using their DispIds, so the names can differ but the numbers must
 * match the source. Events cover changes to the current and target state, the controllable and
 * abortable flags, and the allowed and disallowed states. There is also a finished signal and an
 * error carrying an HRESULT.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only: every call arrives through IDispatch::Invoke and is matched by DispId, so
    /// changing a DispId here stops that event from being delivered.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("D2E72DCD-D37E-4474-ACF0-9655B6988285")]
    [TypeLibType(4096)]
    [ComImport]
    public interface IGISNeedleStateControlEvents
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enGISNeedleState State);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTargetValueChanged([In] enGISNeedleState State);
        /// <summary>
        /// The underscore in this name carries over into the delegate's name below, which gets a
        /// double underscore.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _OnSynchronizedChanged([In] int Value);
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnFinished();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnControllableChanged([In] bool Value);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAbortableChanged([In] bool Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnStateAllowedChanged([In] enGISNeedleState State);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateDisallowedChanged([In] enGISNeedleState State);
        /// <summary>
        /// MarshalAs(UnmanagedType.Error) treats the int as an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
    }

    /// <summary>
    /// Each delegate has exactly the parameters of one sink method, so a handler can be attached
    /// per event; ComVisible(false) keeps the delegates out of the COM type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnValueChangedEventHandler([In] enGISNeedleState State);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnTargetValueChangedEventHandler([In] enGISNeedleState State);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents__OnSynchronizedChangedEventHandler([In] int Value);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnFinishedEventHandler();
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnControllableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnAbortableChangedEventHandler([In] bool Value);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnStateAllowedChangedEventHandler([In] enGISNeedleState State);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnStateDisallowedChangedEventHandler([In] enGISNeedleState State);
    [ComVisible(false)]
    public delegate void IGISNeedleStateControlEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
}
