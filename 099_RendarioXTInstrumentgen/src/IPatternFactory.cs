/*
 * Declares the COM factory interface through which a client creates each kind of pattern shape.
 * Each Create method takes no arguments and returns a new object typed as one of the shape types.
 * With no InterfaceType attribute, the interface is dual, so both the declaration order and
 * DispIds 1 to 10 must match the native object. A client usually creates a shape here, sets it up
 * through its own interface, and then adds it to a list or a group.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The GUID ties this declaration to the native interface, and a cast to IPatternFactory fails
    /// if the COM object does not implement that GUID.
    /// </summary>
    [ComImport()]
    [Guid("6D2BD1C9-0851-444D-B8FA-AC28B7A30692")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternFactory {
        
        /// <summary>
        /// MarshalAs(Interface) returns the native interface pointer wrapped as the declared type,
        /// so the caller gets a usable object without casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternRectangle CreateRectangle();
        
        /// <summary>
        /// Members are dispatched by position, so a new Create method must go last, or every later
        /// slot would call the wrong native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternCleaningCrossSection CreateCleaningCrossSection();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternRegularCrossSection CreateRegularCrossSection();
        
        /// <summary>
        /// Returns the bitmap shape through the same marshaling as the other Create methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternBitmap CreateBitmap();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternLine CreateLine();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternPolyLine CreatePolyLine();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternCircle CreateCircle();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternGroup CreateGroup();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternStreamFile CreateStreamFile();
        
        /// <summary>
        /// The polygon creator is last, at DispId 10, although it appears in no particular grouping
        /// with the other shape creators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PatternPolygon CreatePolygon();
    }
}
