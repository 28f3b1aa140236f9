/*
 * Dispatch event interface whose single event, at DispId 1, passes the new enDBBeamType value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("D02D6789-EC55-4D7A-92C6-7428594C2957")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    public interface IParameterDBBeamTypeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enDBBeamType newValue);
    }
}
