/*
 * Declares an IUnknown-based COM interface, found by the GUID below, whose two read-only
 * properties the runtime forwards to the COM object behind it.
 */
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Calls go by vtable slot, so the property order here must match the COM side's.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("75524219-B625-40FA-AF9B-03CDE37C26EE")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IShutterAssignmentInformation {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        object DeviceWithShutterControl {
            // Returned as bare IUnknown: the caller gets an untyped COM reference and must cast it
            // before use.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        OpticsShutterSettings OpticsDetails {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
