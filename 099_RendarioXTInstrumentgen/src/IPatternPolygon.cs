/*
 * Declares the COM interface for a polygon shape, which adds a Clone redeclared on this interface
 * to IPatternShape.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("68B184B2-C4B2-4F21-B3CE-95AEEB4DA415")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternPolygon : IPatternShape {
        
        /// <summary>
        /// Clone returns IPatternShape, so callers cast the result to IPatternPolygon for
        /// polygon-specific use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
    }
}
