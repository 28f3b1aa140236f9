/*
 * Dispatch event interface whose single event, at DispId 1, passes the new mask as a plain int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("61A9982A-0007-4679-9F25-F420AFFD4A71")]
    [InterfaceType(2)]
    public interface IParameterAxesMask2Events
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] int newValue);
    }
}
