/*
 * Declares the dispatch event interface that the point set raises when points are added, removed
 * or moved, and one delegate per event for .NET handlers. An addition reports the new coordinates,
 * while a removal or coordinate change reports the point's index. A handler that must link an
 * added point to later events has to track those indexes itself.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The source calls these events through IDispatch by DispIds 1 to 4, so those numbers matter
    /// and the declaration order does not.
    /// </summary>
    [ComImport()]
    [Guid("4D548B30-FA9E-4B79-A656-3C210C3795A3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternPointsEvents {
        
        /// <summary>
        /// Only the coordinates are passed, not the index of the new point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnAdded([In()] double PositionX, [In()] double PositionY);
        
        /// <summary>
        /// The removed point is identified by its int index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnRemoved([In()] int Index);
        
        /// <summary>
        /// Each coordinate change carries the index and the new value for one axis only, so moving
        /// a point in both axes can raise both OnPositionXChanged and OnPositionYChanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnPositionXChanged([In()] int Index, [In()] double PositionX);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnPositionYChanged([In()] int Index, [In()] double PositionY);
    }
    
    /// <summary>
    /// The delegate signatures match the event methods exactly, so each handler can be attached to
    /// its event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternPointsEvents_OnAddedEventHandler([System.Runtime.InteropServices.InAttribute()] double PositionX, [System.Runtime.InteropServices.InAttribute()] double PositionY) ;
    
    [ComVisible(false)]
    public delegate void IPatternPointsEvents_OnPositionXChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] double PositionX) ;
    
    [ComVisible(false)]
    public delegate void IPatternPointsEvents_OnPositionYChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] double PositionY) ;
    
    /// <summary>
    /// Matches OnRemoved, which takes only the index.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternPointsEvents_OnRemovedEventHandler([System.Runtime.InteropServices.InAttribute()] int Index) ;
}
