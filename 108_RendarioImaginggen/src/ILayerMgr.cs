using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// This is the implementation of a layer stack.
    /// </summary>
    [Guid("E0C6E0AF-A893-4549-B037-A75CAD523366")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ILayerMgr : IInputOutputLayer
    {
        /// <summary>
        /// Sets the mouse and modifier maskes used to determine when the associated mouse event is triggered.
        /// </summary>
        /// <param name="index">The index (1-5) of the mouse event (OnLButtonDown, OnLButtonUp, OnLButtonDblClk, OnMouseMove).</param>
        /// <param name="mouse_mask">Mask (1-15) used to determine what mouse buttons down will trigger the event.</param>
        /// <param name="modifier_mask">Mask (1-3) used to determine what Ctrl keys down will trigger the event.</param>
        [DispId(20001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Bind(
            [In] uint index,
            [In] uint mouse_mask,
            [In] uint modifier_mask);

        /// <summary>
        /// Resets the mouse and modifier maskes used to determine when the associated mouse event is triggered. The default masks will be established.
        /// </summary>
        /// <param name="index">The index (1,2,3, or 4) of the mouse event (OnLButtonDown, OnLButtonUp, OnLButtonDblClk, OnMouseMove).</param>
        [DispId(20002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Unbind(
            [In] uint index);

        /// <summary>
        /// Adds an ILayer to the end of the stack.
        /// </summary>
        /// <param name="pILayer">The ILayer to add.</param>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

        /// <summary>
        /// Adds an ILayer to the end of the stack anchored by the specified rectangle.
        /// </summary>
        /// <param name="pILayer">The layer to add.</param>
        /// <param name="left">The left of the rectangle.</param>
        /// <param name="top">The top of the rectangle.</param>
        /// <param name="right">The right of the rectangle.</param>
        /// <param name="bottom">The bottom of the rectangle.</param>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAt(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            [In] int left,
            [In] int top,
            [In] int right,
            [In] int bottom);

        /// <summary>
        /// Removes the first layer from the stack that matches the specified parameter.
        /// </summary>
        /// <param name="pILayer">The ILayer to remove.</param>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

        /// <summary>
        /// Sets a hot key with subscriber. Sets key with event.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="pILayer">Subscriber object.</param>
        /// <param name="method">Subscriber member.</param>
        /// <param name="p1">First property parameter. </param>
        /// <param name="p2">Second property parameter. </param>
        /// <param name="p3">Third property parameter. </param>
        /// <param name="p4">Fourth property parameter. </param>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHotKey(
            [In, MarshalAs(UnmanagedType.BStr)] String key,
            [In, MarshalAs(UnmanagedType.IDispatch)] Object pILayer,
            [In, MarshalAs(UnmanagedType.BStr)] String method,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p1,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p2,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p3,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p4);

        /// <summary>
        /// Removes a hot key from a layer manager (synchronous).
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="pILayer">Subscriber object.</param>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsetHotKey(
            [In, MarshalAs(UnmanagedType.BStr)] String key,
            [In, MarshalAs(UnmanagedType.IDispatch)] Object pILayer);

        /// <summary>
        /// Connects a layer directly to a mouse event on the layer manager (synchronous).
        /// </summary>
        /// <param name="pILayer">Layer to connect.</param>
        /// <param name="index">Order of priority of one layer vs. another if two bind to the same mouse event. Use 0 to remove connection. Use 1-3 to bind mouse events.</param>
        /// <param name="mouse_mask">Mask used to determine when mouse event is triggered (1-15)</param>
        /// <param name="modifier_mask">Mask used to determine if modifier needs to be down (1-3)</param>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BindMouse(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            [In] int index,
            [In] int mouse_mask,
            [In] int modifier_mask);

        /// <summary>
        /// Discontinues the mouse connection to the layer (synchronous).
        /// </summary>
        /// <param name="pILayer">Layer to unbind.</param>
        /// <param name="index">1 - OnLButtonDown 1 - OnLButtonUp 1 - OnLButtonDblClk 1 - OnMouseMove</param>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnbindMouse(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            [In] int index);

        /// <summary>
        /// Set the hidden state of an ILayer.
        /// </summary>
        /// <param name="pILayer">The ILayer.</param>
        /// <param name="bHide">Either 0 or 1.</param>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Hide(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            [In] int bHide);

        /// <summary>
        /// Sets a timer with subscriber.
        /// </summary>
        /// <param name="interval">Timer interval.</param>
        /// <param name="pILayer">Subscriber object.</param>
        /// <param name="method">Subscriber member.</param>
        /// <param name="p1">First property parameter. </param>
        /// <param name="p2">Second property parameter. </param>
        /// <param name="p3">Third property parameter. </param>
        /// <param name="p4">Fourth property parameter. </param>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTimer(
            [In] int interval,
            [In, MarshalAs(UnmanagedType.IDispatch)] Object pILayer,
            [In, MarshalAs(UnmanagedType.BStr)] String method,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p1,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p2,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p3,
            [In, Optional, MarshalAs(UnmanagedType.Struct)] Object p4);

        /// <summary>
        /// Removes a timer.
        /// </summary>
        /// <param name="pILayer">Subscriber object.</param>
        /// <param name="method">Subscriber member.</param>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsetTimer(
            [In, MarshalAs(UnmanagedType.IDispatch)] Object pILayer,
            [In, MarshalAs(UnmanagedType.BStr)] String method);

        /// <summary>
        /// Gets position of an ILayer.
        /// </summary>
        /// <param name="pILayer">The ILayer.</param>
        /// <param name="pIFrame">The ILayer's frame rectangle.</param>
        /// <param name="AsOffsetRect">Is the IRectangle of the frame in the ILayer's local coordinate system? (0 or 1)</param>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Frame(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            [MarshalAs(UnmanagedType.Interface)] out IRectangle pIFrame,
            [In] int AsOffsetRect);

        /// <summary>
        /// Sets position of an ILayer.
        /// </summary>
        /// <param name="pILayer">The ILayer.</param>
        /// <param name="pIFrame">The new frame rectangle.</param>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void put_Frame(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer,
            [In, MarshalAs(UnmanagedType.Interface)] IRectangle pIFrame);

        /// <summary>
        /// Issues deferred redraw calls.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Flush();

        /// <summary>
        /// Cancels any draw items that have not been issued with Flush.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cancel();

        /// <summary>
        /// Gives keyboard focus to specified (can receive input) layer.
        /// </summary>
        /// <param name="pILayer">New layer with focus (can be null).</param>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer SetFocus(
            [In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);

        /// <summary>
        /// Returns true if the layer is hidden or has ILayer.Hide(null, true) set.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetHidden([In, MarshalAs(UnmanagedType.Interface)] ILayer pILayer);
    }
}
