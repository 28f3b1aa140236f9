/*
 * Declares an IUnknown-based COM interface with a single parameterless method, WaitForCompleted,
 * that the runtime forwards to the COM object.
 */
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("403DCC2E-6DEB-466C-BE9A-755C8B989A1D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISwitchExternalControlTracker {
        
        /// <summary>
        /// Without PreserveSig, a failure HRESULT from the COM call surfaces as an exception to the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WaitForCompleted();
    }
}
