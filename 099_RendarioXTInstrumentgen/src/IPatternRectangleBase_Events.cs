/*
 * Declares the dispatch event interface for rectangle shapes, covering errors and state changes,
 * along with handler delegates that match each event.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The interface is named IPatternRectangleEvents, so code refers to that name and not to the
    /// file's name.
    /// </summary>
    [ComImport()]
    [Guid("849A406B-1252-4470-BC9F-167B3DC535D2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternRectangleEvents {
        
        /// <summary>
        /// The error code arrives as an HRESULT through MarshalAs(Error).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnStateChanged([In()] enPatternState State);
    }
    
    /// <summary>
    /// The delegate keeps the Error marshaling, so its signature matches OnError.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternRectangleEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error) ;
    
    [ComVisible(false)]
    public delegate void IPatternRectangleEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatternState State) ;
}
