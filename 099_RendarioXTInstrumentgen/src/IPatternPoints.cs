/*
 * Declares the COM interface for a set of 2D points that stores X and Y coordinates by ID. Points
 * can be added one at a time or as arrays, and existing points can be altered in bulk. The
 * interface also reports each axis's limits and the point count.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("3EAF738F-8338-4FD6-AA86-5D567BCF20CD")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternPoints {
        
        /// <summary>
        /// Adds a single point from two doubles passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Add([In()] double PositionX, [In()] double PositionY);
        
        /// <summary>
        /// Removes the point with the given ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Remove([In()] int ID);
        
        /// <summary>
        /// Y is an indexed dispatch property that C# cannot declare directly, so it is split into
        /// get_ and set_ methods, marked SpecialName, that share DispId 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        [System.Runtime.CompilerServices.SpecialName()]
        double get_PositionY([In()] int ID);
        
        /// <summary>
        /// The index comes first and the new value last, the order an indexed property put uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        [System.Runtime.CompilerServices.SpecialName()]
        void set_PositionY([In()] int ID, [In()] double PositionY);
        
        /// <summary>
        /// Returns two doubles through out parameters, and the callee writes both before the call
        /// returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        void PositionXLimits(out double minimum, out double maximum);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        void PositionYLimits(out double minimum, out double maximum);
        
        /// <summary>
        /// UnmanagedType.Struct marshals each object as a VARIANT, so a .NET array passed here
        /// reaches COM as a SAFEARRAY inside that VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        void AddPoints([In()] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionX, [In()] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionY);
        
        /// <summary>
        /// Both arrays are marshaled the same way as in AddPoints, one VARIANT per axis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        void AlterPoints([In()] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionX, [In()] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfPositionY);
        int Count { get; }
        /// <summary>
        /// Reads a point's X coordinate by ID, the counterpart of get_PositionY.
        /// </summary>
        double get_PositionX([In()] int ID);
    }
}
