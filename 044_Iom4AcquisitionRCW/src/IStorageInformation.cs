/*
 * Reports read-only storage figures: the root path as a BSTR, free space and pending bytes as
 * signed 64-bit values, and pending acquisitions as an unsigned 32-bit count.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("22321E5A-9C95-4453-8780-E33477AEB3BF")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStorageInformation
    {
        [DispId(1610678272)]
        string RootStoragePath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// long maps to a native 64-bit integer, so large byte counts are not truncated.
        /// </summary>
        [DispId(1610678273)]
        long FreeSpaceLeftInBytes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Casting this uint to int in an unchecked context turns values above int.MaxValue
        /// negative.
        /// </summary>
        [DispId(1610678274)]
        uint NumberOfAcquisitionsLeftToTransfer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610678275)]
        long NumberOfBytesLeftToTransfer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
