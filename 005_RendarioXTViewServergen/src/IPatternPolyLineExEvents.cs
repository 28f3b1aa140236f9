/*
 * Declares the dispatch-only event interface that a polyline pattern object raises, along with one
 * delegate type per event so .NET handlers can be attached. Each delegate repeats the parameter
 * list and marshalling of its matching interface method. Because the interface is IDispatch-only,
 * the events are matched by dispatch IDs 1 to 3.
 */
namespace Rendario.XT.ViewServer.gen
{
    using Rendario.XT.Instrument.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FB62E1BF-D3CE-4BEF-B174-4B84E1D515FA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPatternPolyLineExEvents
    {
        /// <summary>
        /// The int carries a COM error code, because it is marshalled as UnmanagedType.Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnApplicationChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnStateChanged([In] enPatternState State);
    }

    /// <summary>
    /// ComVisible(false) keeps these handler delegates out of what COM clients can see.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternPolyLineExEvents_OnApplicationChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);

    [ComVisible(false)]
    public delegate void IPatternPolyLineExEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);

    [ComVisible(false)]
    public delegate void IPatternPolyLineExEvents_OnStateChangedEventHandler([In] enPatternState State);
}
