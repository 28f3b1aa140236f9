/*
 * Exposes a SystemHeatingSupportState plus two parameterless start calls. Each call returns an
 * untyped IUnknown object for the caller to cast.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("3D6914DD-5C5D-4840-A68C-A729EA4EAA8E")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemHeatingCycleSupport
    {
        [DispId(1610678272)]
        SystemHeatingSupportState SystemHeatingSupportState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PreserveSig is not set on either start call, so a failing HRESULT surfaces as a
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartPrepareForHeating();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object StartRecoverAfterHeating();
    }
}
