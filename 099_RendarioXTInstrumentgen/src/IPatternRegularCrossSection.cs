/*
 * Declares the COM interface for a regular cross-section shape, which derives from the rectangle
 * base and redeclares Clone.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("693BFD14-5B8E-4A7A-8719-CF3F9857435D")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternRegularCrossSection : IPatternRectangleBase {
        
        /// <summary>
        /// Returns IPatternShape, so callers cast the result to IPatternRegularCrossSection for
        /// cross-section members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
    }
}
