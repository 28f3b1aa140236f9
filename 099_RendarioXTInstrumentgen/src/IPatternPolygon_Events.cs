/*
 * Declares the dispatch event interface for polygons, covering errors and state changes, along
 * with handler delegates that match each event.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Events arrive through IDispatch using DispIds 1 and 2, not by position in the declaration.
    /// </summary>
    [ComImport()]
    [Guid("6759E927-40F5-4339-9871-56FCBCE63A90")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternPolygonEvents {
        
        /// <summary>
        /// MarshalAs(Error) passes the failure code as an HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnStateChanged([In()] enPatternState State);
    }
    
    /// <summary>
    /// Matches OnError, including the Error marshaling on its parameter.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternPolygonEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error) ;
    
    [ComVisible(false)]
    public delegate void IPatternPolygonEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatternState State) ;
}
