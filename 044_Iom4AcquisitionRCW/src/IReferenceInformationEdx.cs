/*
 * Adds one read-only double, ReferenceDatasetShapingTime, under its own interface ID. Callers
 * reach it by casting an RCW that implements this interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("10BF4275-AB4B-433D-A4CC-C1C973ED7E5C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceInformationEdx
    {
        [DispId(1610678272)]
        double ReferenceDatasetShapingTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
