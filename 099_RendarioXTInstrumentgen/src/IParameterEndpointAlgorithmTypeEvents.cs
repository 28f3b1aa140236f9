/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enEndpointDetectionAlgorithmType value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("789F8F8C-9DBF-408A-A2DB-7FF4C4B9EC23")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    public interface IParameterEndpointAlgorithmTypeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enEndpointDetectionAlgorithmType newValue);
    }
}
