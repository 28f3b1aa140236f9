/*
 * Declares the shared base interface for rectangular shapes, which both IPatternRectangle and
 * IPatternRegularCrossSection derive from.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("083B42E3-A412-42C0-A220-4751193C8D68")]
    [TypeLibType(((short)(4160)))]
    public interface IPatternRectangleBase : IPatternShape {
        
        /// <summary>
        /// Redeclared with new at DispId 18, the same DispId that each derived shape interface uses
        /// for Clone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPatternShape Clone();
    }
}
