/*
 * Declares a COM interface for one reference-data acquisition result. It holds a read-only array
 * of PositionError records and a writable AcceptResult flag.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3033BE09-76B0-4E1A-B060-A36097B66F5B"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdxReferenceDataAcquisitionResult
    {
        [DispId(0x60020000)]
        PositionError[] PositionErrors { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] get; }
        /// <summary>
        /// Both accessors call into the COM object, and the managed interface keeps no copy of the
        /// flag.
        /// </summary>
        [DispId(0x60020001)]
        bool AcceptResult { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
