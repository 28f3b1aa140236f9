/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enParameterPolygonScanType value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("D38173BB-3C67-4434-8800-71BED02650AF")]
    [InterfaceType(2)]
    public interface IParameterPolygonScanTypeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enParameterPolygonScanType newValue);
    }
}
