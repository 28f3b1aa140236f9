/*
 * Declares the dispatch event interface that a line shape raises for errors and state changes,
 * along with delegate types whose signatures match each event.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Events arrive through IDispatch by DispId, so DispIds 1 and 2 identify OnError and
    /// OnStateChanged, whatever their order in the code.
    /// </summary>
    [ComImport()]
    [Guid("679EADDD-6D8F-4B34-B574-528247FC0432")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternLineEvents {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
        
        /// <summary>
        /// The new state arrives as an enPatternState value, which is a different enum from the
        /// engine's enPatterningState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnStateChanged([In()] enPatternState State);
    }
    
    /// <summary>
    /// Error is marshaled as an HRESULT, the same way as in OnError.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternLineEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error) ;
    
    [ComVisible(false)]
    public delegate void IPatternLineEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatternState State) ;
}
