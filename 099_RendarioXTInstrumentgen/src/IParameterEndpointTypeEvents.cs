/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enEndpointDetectionEndpointType value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("FA1A9A1D-C802-46DA-B312-A2E47D8D5EFB")]
    [InterfaceType(2)]
    public interface IParameterEndpointTypeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enEndpointDetectionEndpointType newValue);
    }
}
