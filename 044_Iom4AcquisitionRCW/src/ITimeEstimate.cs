/*
 * Exposes one read-only double, EstimatedTime. PreserveSig is not set, so a failing HRESULT on the
 * getter is thrown as a COMException.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("322A966E-7737-4BD6-9F64-E5A2A002E1F2")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITimeEstimate
    {
        [DispId(1610678272)]
        double EstimatedTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
