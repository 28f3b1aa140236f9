/*
 * Provides a read-only COM view of a numeric type, a BSTR description, an availability flag, a
 * timestamp and an untyped data object. Each getter is a vtable call, so the declaration order
 * must stay as written.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("F0095A61-F69C-4A1F-80BB-6AB6328305B0")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceInformation
    {
        [DispId(1610678272)]
        int type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610678273)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610678274)]
        bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DateTime crosses COM by default as an OLE Automation DATE, so the value is limited to
        /// what that format holds.
        /// </summary>
        [DispId(1610678275)]
        DateTime TimeStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as an untyped IUnknown. Callers cast it to the interface they need, and that
        /// cast triggers a QueryInterface.
        /// </summary>
        [DispId(1610678276)]
        object ReferenceData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
