/*
 * Declares a dispatch-only event interface for layer-manager events, plus one delegate per event
 * whose parameter list mirrors the matching interface method, so managed handlers can be typed
 * against each event. Mouse positions arrive as x/y ints, keys either as a BStr string or as a
 * uint key code, focus and hidden state as bool, and layers as COM interface pointers. Because
 * dispatch goes by DispId, the numbers on the interface methods, not their order in source, tie
 * each incoming call to its handler.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// ComVisible(false) keeps the delegate from being exported to COM; every delegate below is
    /// marked the same way, so they serve only managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnCoordinatesChangedEventHandler();

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnHasFocusChangedEventHandler(bool HasFocus);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnKeyDownEventHandler(uint keyCode);

    /// <summary>
    /// BStr marshalling hands the handler a managed string built from the native string.
    /// </summary>
    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnKeyEventHandler([MarshalAs(UnmanagedType.BStr)] string key);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnKeyPressEventHandler([MarshalAs(UnmanagedType.BStr)] string key);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnKeyUpEventHandler(uint keyCode);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnLButtonDblClickEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnLButtonDownEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnLButtonUpEventHandler(int x, int y);

    /// <summary>
    /// The layer arrives as a COM interface pointer, marshalled to the managed ILayer interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnLayerAddedEventHandler(
        [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnLayerHiddenChangedEventHandler(
        [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
        bool isHidden);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnLayerRemovedEventHandler(
        [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMButtonDblClickEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMButtonDownEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMButtonUpEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMouseEnterEventHandler();

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMouseLeaveEventHandler();

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMouseMoveEventHandler(int x, int y);

    /// <summary>
    /// Only the wheel event carries a third value, delta, after the x and y position.
    /// </summary>
    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnMouseWheelEventHandler(int x, int y, int delta);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnRButtonDblClickEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnRButtonDownEventHandler(int x, int y);

    [ComVisible(false)]
    public delegate void ILayerMgrEvents_OnRButtonUpEventHandler(int x, int y);

    /// <summary>
    /// InterfaceIsIDispatch means callers reach these methods through IDispatch::Invoke by DispId,
    /// so changing a DispId breaks delivery of that event, while reordering the methods in source
    /// does not.
    /// </summary>
    [ComImport]
    [Guid("BB62C6E0-660E-4946-82FA-E0B93EAE3560")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ILayerMgrEvents
    {
        /// <summary>
        /// DispIds run from 1 to 22 without gaps; double-click, down and up come first for the left
        /// button, then the right, then the middle.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLButtonDblClick(int x, int y);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLButtonDown(int x, int y);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLButtonUp(int x, int y);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRButtonDblClick(int x, int y);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRButtonDown(int x, int y);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRButtonUp(int x, int y);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMButtonDblClick(int x, int y);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMButtonDown(int x, int y);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMButtonUp(int x, int y);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseMove(int x, int y);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseWheel(int x, int y, int delta);

        /// <summary>
        /// OnKey and OnKeyPress take text as a BStr, while OnKeyDown and OnKeyUp take a numeric
        /// uint key code.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKey([MarshalAs(UnmanagedType.BStr)]string key);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyDown(uint keyCode);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp(uint keyCode);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyPress([MarshalAs(UnmanagedType.BStr)] string key);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCoordinatesChanged();

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseEnter();

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseLeave();

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLayerAdded(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLayerRemoved(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

        /// <summary>
        /// Passes both the affected layer and a bool hidden flag.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLayerHiddenChanged(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            bool isHidden);

        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnHasFocusChanged(bool HasFocus);
    }
}
