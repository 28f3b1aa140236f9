/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enParameterCircularScanType value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("44F9CB09-2657-46A8-BFB9-0CB937B32C75")]
    [InterfaceType(2)]
    public interface IParameterCircularScanTypeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enParameterCircularScanType newValue);
    }
}
