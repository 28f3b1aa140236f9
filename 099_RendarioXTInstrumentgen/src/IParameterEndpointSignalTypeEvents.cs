/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enEndpointDetectionSignalType value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("ED24B9F2-B3A2-4981-8B9E-8B8B6F8218B8")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    public interface IParameterEndpointSignalTypeEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnValueChanged([In] enEndpointDetectionSignalType newValue);
    }
}
