/*
 * Declares an IUnknown-based COM interface, used through a runtime-callable wrapper, that reads a
 * distance and returns estimated magnification records for a column mode object and high tension
 * value.
 */
namespace IomOpticsRCW {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime binds this to an existing COM interface by the Guid; with InterfaceIsIUnknown,
    /// calls use vtable slots in declared order, so members must not be reordered.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E6AB71F2-358F-4702-8F05-6590FCE433DD")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEstimatedMagnifications {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        double DistancePumpingApertureToMagnificationReferencePlane {
            // InternalCall leaves the getter body to the runtime's COM call path.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The result arrives as a SAFEARRAY of records converted into an EstimatedMagnification
        /// array, and columnMode is marshalled as an IUnknown pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD)]
        EstimatedMagnification[] GetEstimatedMagnifications([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object columnMode, [System.Runtime.InteropServices.InAttribute()] double highTension);
    }
}
