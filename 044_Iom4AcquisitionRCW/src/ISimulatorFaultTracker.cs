/*
 * Its only member is Dispose. The interface does not derive from IDisposable, so a using block
 * cannot call it and callers must invoke it directly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("DDEA775E-D06C-4169-8A1F-1921141058A2")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulatorFaultTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dispose();
    }
}
