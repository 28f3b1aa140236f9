/*
 * Declares the COM interface for a rectangle shape, which derives from IPatternRectangleBase and
 * redeclares Clone.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("BC13C762-5040-4BA3-824C-DF996CE52E48")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternRectangle : IPatternRectangleBase {
        
        /// <summary>
        /// Returns IPatternShape, so callers cast the result to IPatternRectangle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
    }
}
