/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enParameterCircularScanDirection value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("C6E69B5D-6F91-4322-BB11-C55A9D02858E")]
    [InterfaceType(2)]
    public interface IParameterCircularScanDirectionEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnValueChanged([In] enParameterCircularScanDirection newValue);
    }
}
