/*
 * InjectFault takes a SimulatorFault and returns an ISimulatorFaultTracker marshaled as a typed
 * interface pointer. The result therefore needs no further cast before use.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("C4AFA7C3-094F-4FE0-B9AC-E217B2E31E1E")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulatorFaultInjection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimulatorFaultTracker InjectFault([In] SimulatorFault fault);
    }
}
