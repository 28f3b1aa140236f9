/*
 * Follows a query, create, read pattern keyed by interface ID. The indexer reports support,
 * CreateStopCondition builds a condition, and StopCondition returns the current one as IUnknown.
 * ClearStopCondition takes no arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("C402BD13-3A94-4D2E-B9FE-24B0F9D61C4C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStopConditions
    {
        [DispId(1610678272)]
        [IndexerName("SupportsStopCondition")]
        bool this[[In] in Guid iid]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The Guid is passed by reference as a pointer. Without PreserveSig, a failing HRESULT
        /// surfaces as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateStopCondition([In] ref Guid iid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearStopCondition();

        [DispId(1610678275)]
        object StopCondition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
