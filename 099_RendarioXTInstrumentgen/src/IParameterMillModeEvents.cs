/*
 * Dispatch event interface whose single event, at DispId 1, passes the new enParameterMillMode
 * value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("8E7400A5-E470-44E3-8E12-C8EEBFDB54BD")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    public interface IParameterMillModeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enParameterMillMode newValue);
    }
}
