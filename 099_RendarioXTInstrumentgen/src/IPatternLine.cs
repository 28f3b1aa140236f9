/*
 * Declares the COM interface for a line shape, whose only addition to IPatternShape is a Clone
 * redeclared on this interface.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("238A05CC-C932-47E1-9A01-7A9F9B5AF1C9")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternLine : IPatternShape {
        
        /// <summary>
        /// Clone returns IPatternShape, so callers cast the result back to IPatternLine before
        /// using line-specific members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
    }
}
