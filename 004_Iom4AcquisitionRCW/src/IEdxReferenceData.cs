/*
 * Declares a COM interface that exposes reference element lines as a read-only array, marshalled
 * from a SAFEARRAY of records. It also has Invalidate, which takes no arguments and returns
 * nothing.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("44FFE123-B31A-43C1-8EEC-2392FA817DE6"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdxReferenceData
    {
        [DispId(0x60020000)]
        ElementLine[] ReferenceDatasetElements { [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();
    }
}
