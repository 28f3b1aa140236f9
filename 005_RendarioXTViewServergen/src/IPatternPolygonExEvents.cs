/*
 * Declares the dispatch-only event interface that a polygon pattern object raises, with dispatch
 * IDs 1 to 3 for error, application change and state change. It also adds one delegate per event
 * for attaching .NET handlers, and each delegate copies its method's parameters and marshalling.
 * The IDs and signatures match the polyline event interface, but the GUID is separate.
 */
namespace Rendario.XT.ViewServer.gen
{
    using Rendario.XT.Instrument.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("07D6D86D-9EE1-40D3-8591-537C5E9164E4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPatternPolygonExEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        /// <summary>
        /// The application arrives as an IDispatch reference, so it is typed as a plain object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnApplicationChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnStateChanged([In] enPatternState State);
    }

    [ComVisible(false)]
    public delegate void IPatternPolygonExEvents_OnApplicationChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);

    [ComVisible(false)]
    public delegate void IPatternPolygonExEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IPatternPolygonExEvents_OnStateChangedEventHandler([In] enPatternState State);
}
