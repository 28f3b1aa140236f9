/*
 * Declares the COM interface for a list of pattern shapes, which can be enumerated and has Add and
 * Remove, and the dispatch event interface that reports additions and removals by pattern ID. Add
 * takes a shape object and Remove takes an int, while the events report only int IDs. Delegates
 * match each event signature for .NET handlers.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    using System.Collections;
    
    /// <summary>
    /// The interface is dual by default, so its vtable order and DispIds together must match the
    /// native list.
    /// </summary>
    [ComImport()]
    [Guid("60286F37-3AA8-40E7-871F-4787CABAEFC6")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternList : System.Collections.IEnumerable {
        
        /// <summary>
        /// The standard enumerator member is exposed as IEnumerator by the custom marshaler, so
        /// foreach visits the stored shapes.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// The shape crosses as an interface pointer, so the list receives the object itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] IPatternShape pShape);
        
        /// <summary>
        /// Removes an entry by int, and Add's notifications pass the same int type as PatternID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove([In()] int Item);
    }
    
    /// <summary>
    /// InterfaceIsIDispatch means the native list raises these events through Invoke using DispIds
    /// 1 and 2.
    /// </summary>
    [ComImport()]
    [Guid("5171B687-30D3-41C0-BF31-7BB3B5EF3923")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4096)))]
    public interface IPatternListEvents {
        
        /// <summary>
        /// Only the ID is delivered, so a handler must look up the shape itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnPatternAdded([In()] int PatternID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnPatternRemoved([In()] int PatternID);
    }
    
    /// <summary>
    /// Matches OnPatternAdded and OnPatternRemoved, which share the same int-only signature.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternListEvents_OnPatternAddedEventHandler([System.Runtime.InteropServices.InAttribute()] int PatternID) ;
    
    [ComVisible(false)]
    public delegate void IPatternListEvents_OnPatternRemovedEventHandler([System.Runtime.InteropServices.InAttribute()] int PatternID) ;
}
