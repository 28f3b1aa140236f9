/*
 * Dispatch event interface whose single event, at DispId 1, passes the new enParameterFillStyle
 * value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("D76CC146-5675-4C13-88CB-4DBCF9877743")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    public interface IParameterFillStyleEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enParameterFillStyle newValue);
    }
}
