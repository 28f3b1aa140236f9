/*
 * Declares a COM interface that reads and writes a spot position as an x, y pair of doubles.
 * GetPosition returns both coordinates in one call through out parameters.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("52163EFD-EB33-4D4C-B37F-8730A3E7D67C")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ISpotModeSettings
    {
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPosition(out double x, out double y);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPosition([In()] double x, [In()] double y);
    }
}
