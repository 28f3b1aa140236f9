/*
 * Declares the dispatch event interface for polylines, covering errors and enPatternState changes,
 * along with matching handler delegates that COM cannot see.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// InterfaceIsIDispatch routes events through Invoke, so DispIds 1 and 2 must stay paired with
    /// OnError and OnStateChanged.
    /// </summary>
    [ComImport()]
    [Guid("818F650D-1E50-4E9A-8DBF-473960D4EF73")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternPolyLineEvents {
        
        /// <summary>
        /// The int is marshaled as an HRESULT, so a handler receives the raw code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnStateChanged([In()] enPatternState State);
    }
    
    /// <summary>
    /// The delegate keeps the same Error marshaling as the event method.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternPolyLineEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error) ;
    
    [ComVisible(false)]
    public delegate void IPatternPolyLineEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatternState State) ;
}
