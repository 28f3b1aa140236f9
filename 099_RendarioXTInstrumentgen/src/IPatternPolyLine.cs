/*
 * Declares the COM interface for a polyline shape, which adds a Clone redeclared on this interface
 * to IPatternShape.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("6B0800FE-3CAF-4C19-B5D7-940BD0A7FEC7")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternPolyLine : IPatternShape {
        
        /// <summary>
        /// The clone comes back as IPatternShape, so callers cast it to IPatternPolyLine before
        /// using polyline members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
    }
}
