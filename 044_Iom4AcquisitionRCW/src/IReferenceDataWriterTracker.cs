/*
 * Exposes one parameterless call, WaitForCompleted. Because PreserveSig is not set, a failing
 * HRESULT from it is raised as a COMException.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("4FF15105-3737-4D62-A6F3-FF02494633C1")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceDataWriterTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForCompleted();
    }
}
