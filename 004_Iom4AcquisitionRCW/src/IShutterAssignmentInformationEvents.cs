/*
 * Declares the IUnknown-based callback interface that a COM source calls on a listener, with two
 * notifications: one hands over an untyped IUnknown object, the other an OpticsShutterSettings
 * value.
 */
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("5EF739DF-476F-4217-AE5D-39462ED1ABDC")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IShutterAssignmentInformationEvents {
        
        /// <summary>
        /// PreserveSig keeps the signature exactly as written, so no HRESULT-to-exception
        /// translation is added; the In parameters travel only from caller to listener.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeviceWithShutterControlChanged([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object deviceObject);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OpticsDetailsChanged([System.Runtime.InteropServices.InAttribute()] OpticsShutterSettings details);
    }
}
