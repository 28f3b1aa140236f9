/*
 * Reports an ExternalControlState and offers Enable and Disable. Each call returns an untyped
 * IUnknown that callers cast to the interface they need.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("9405A04A-8E1A-4182-AFB3-9F94D2B927E4")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISwitchExternalControl
    {
        [DispId(1610678272)]
        ExternalControlState ExternalControlState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT here throws a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Enable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Disable();
    }
}
