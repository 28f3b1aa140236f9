/*
 * Exposes one read-only double, MinimumCycleTime. ISynchronizedAcquisitionWithRecording declares
 * the same getter first, but the two interfaces have separate interface IDs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("89FE53CC-948A-4551-9951-A57036E6F97E")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISynchronizedAcquisition
    {
        [DispId(1610678272)]
        double MinimumCycleTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
