/*
 * Declares the dispatch event interface for regular cross-sections, covering errors and state
 * changes, along with handler delegates that match each event.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// InterfaceIsIDispatch means the source calls these events by DispIds 1 and 2 through Invoke.
    /// </summary>
    [ComImport()]
    [Guid("AE1795C5-BE5F-4325-BD93-2C0B4A42DF54")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternRegularCrossSectionEvents {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnError([In()] [MarshalAs(UnmanagedType.Error)] int Error);
        
        /// <summary>
        /// The new state arrives as an enPatternState value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnStateChanged([In()] enPatternState State);
    }
    
    /// <summary>
    /// Matches OnError, including the HRESULT marshaling on Error.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternRegularCrossSectionEvents_OnErrorEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int Error) ;
    
    [ComVisible(false)]
    public delegate void IPatternRegularCrossSectionEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatternState State) ;
}
