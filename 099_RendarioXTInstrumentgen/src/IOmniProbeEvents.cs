/*
 * Dispatch event interface with one event at DispId 1 that carries an enOmniProbeState value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("D86DCC6C-25BA-4AF3-8192-AD186CD067D5")]
    [InterfaceType(2)]
    public interface IOmniProbeEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateChanged([In] enOmniProbeState enProbeState);
    }
}
