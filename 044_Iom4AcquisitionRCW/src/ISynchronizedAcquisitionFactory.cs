/*
 * Follows a query-then-create pattern like IStopConditions. The SupportsAcquisitionMode indexer
 * checks an interface ID, and CreateAcquisitionMode returns the created object as IUnknown.
 * System.Guid is fully qualified because this file does not import System.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("2209C364-E0D1-4CCC-8198-9E2F5516387B")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISynchronizedAcquisitionFactory
    {
        [DispId(1610678272)]
        [IndexerName("SupportsAcquisitionMode")]
        bool this[[In] in System.Guid iid]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateAcquisitionMode([In] ref System.Guid iid);
    }
}
