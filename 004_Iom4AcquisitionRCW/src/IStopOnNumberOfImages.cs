/*
 * Declares an IUnknown-based COM interface with one integer property, NumberOfImages, that the
 * runtime reads and writes on the COM object behind it.
 */
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("7444BA56-C177-41CB-87FD-D3C32F1DA780")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IStopOnNumberOfImages {
        
        /// <summary>
        /// No range is enforced here; any int, zero or negative included, is passed through, and
        /// any check is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        int NumberOfImages {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
