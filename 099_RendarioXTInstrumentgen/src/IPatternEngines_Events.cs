/*
 * Declares the dispatch event interface that the engine collection raises when the patterning
 * state changes, together with the matching .NET handler delegate.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// InterfaceIsIDispatch means the source calls OnStateChanged through IDispatch by DispId 1, so
    /// the DispId must stay fixed.
    /// </summary>
    [ComImport()]
    [Guid("30CDD268-0EA7-4C4C-AA21-B928AE8DAE24")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternEnginesEvents {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnStateChanged([In()] enPatterningState State);
    }
    
    /// <summary>
    /// Its signature matches OnStateChanged, so a handler of this type can be attached to that
    /// event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternEnginesEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatterningState State) ;
}
