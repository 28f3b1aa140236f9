/*
 * Declares a COM interface whose only method returns a SAFEARRAY of IUnknown pointers as object[].
 * Callers must cast each element to a COM interface before using it.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CD08A6EC-BFEA-4BEA-AE67-C418B654C410"), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEdxReferenceDataAcquisitionResults
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)]
        object[] GetResults();
    }
}
