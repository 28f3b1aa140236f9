/*
 * Dispatch event interface that reports two boolean changes, the working position and the button
 * state, bound by DispIds 100 and 101.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("6C9E1410-0375-4EDF-B786-03DF367CAE45")]
    [InterfaceType(2)]
    public interface INocEvents
    {
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNocWorkingPositionChanged([In] bool WorkingPosition);

        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnNocButtonStateChanged([In] bool State);
    }
}
