/*
 * Defines the outgoing event interface for a GIS port, together with matching .NET delegates. The
 * COM source calls the methods through IDispatch by DispId. They report changes to needle, heater,
 * valve and overall port state, heater progress, and lifetime. The state enums here are the same
 * ones that IGISPort exposes as properties, so a client can read the initial values once and then
 * follow them through these events.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only: a method is found by its DispId, not its name, so the numbers must stay in
    /// step with the COM source.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(4096)]
    [Guid("4C8B41A9-3B0F-4BAF-902D-4F3D472CB675")]
    [ComImport]
    public interface IGISPortEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNeedleStateChanged([In] enGISNeedleState State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnHeaterStateChanged([In] enGISHeaterState State);
        /// <summary>
        /// Progress is passed as a plain int, and its range is decided by the COM source.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnHeaterProgressChanged([In] int Progress);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnValveStateChanged([In] enGISValveState State);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPortStateChanged([In] enGISState State);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLifeTimeChanged([In] int LifeTime);
    }

    /// <summary>
    /// Each delegate repeats the parameters of one sink method so that .NET handlers can subscribe
    /// to one event at a time; ComVisible(false) keeps them out of COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IGISPortEvents_OnNeedleStateChangedEventHandler([In] enGISNeedleState State);
    [ComVisible(false)]
    public delegate void IGISPortEvents_OnHeaterStateChangedEventHandler([In] enGISHeaterState State);
    [ComVisible(false)]
    public delegate void IGISPortEvents_OnHeaterProgressChangedEventHandler([In] int Progress);
    [ComVisible(false)]
    public delegate void IGISPortEvents_OnValveStateChangedEventHandler([In] enGISValveState State);
    [ComVisible(false)]
    public delegate void IGISPortEvents_OnPortStateChangedEventHandler([In] enGISState State);
    [ComVisible(false)]
    public delegate void IGISPortEvents_OnLifeTimeChangedEventHandler([In] int LifeTime);
}
