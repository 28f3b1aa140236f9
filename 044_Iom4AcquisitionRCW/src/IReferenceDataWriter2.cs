/*
 * Declares the COM contract for writing reference data. Callers read SupportedVersions, then check
 * whether metadata is supported for a version and interface ID. They create metadata objects and
 * pass them, along with dimensions and float samples, to StartWriteReferenceData. Members bind by
 * vtable slot in declaration order, so reordering them breaks calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("904C9283-E6F6-45DF-A373-D1CB7CFB02EC")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceDataWriter2
    {
        /// <summary>
        /// Arrives as a SAFEARRAY of 32-bit ints and is converted to a managed int[].
        /// </summary>
        [DispId(1610678272)]
        int[] SupportedVersions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
            get;
        }

        /// <summary>
        /// IndexerName makes the getter get_SupportsReferenceMetadata, and the Guid is passed to
        /// the native call as a pointer.
        /// </summary>
        [DispId(1610678273)]
        [IndexerName("SupportsReferenceMetadata")]
        bool this[[In] int requestedVersion, [In] in Guid iid]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateReferenceMetadata([In] int requestedVersion, [In] ref Guid iid);

        /// <summary>
        /// Every array crosses as a SAFEARRAY: dimensions as ints, samples as single-precision
        /// floats, metadata as IUnknown pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartWriteReferenceData([In] int requestedVersion, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] int[] DataDimensions, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R4)] float[] data, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] object[] metadata);
    }
}
