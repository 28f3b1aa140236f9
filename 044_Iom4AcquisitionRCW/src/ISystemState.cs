/*
 * A single getter returns the state as an untyped IUnknown. Callers must cast it to the interface
 * they need, and that cast performs a QueryInterface that throws InvalidCastException if the
 * interface is unsupported.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("4D449F7D-4B9A-4FB0-B1FA-3A88D8A2534D")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemState
    {
        [DispId(1610678272)]
        object SystemState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
