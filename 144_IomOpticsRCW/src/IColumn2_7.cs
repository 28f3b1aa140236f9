/*
 * Declares a COM interop interface whose get/set method pairs read and write a column's mode
 * object and scan rotation angle. Because it is IUnknown-based, its methods bind to vtable slots
 * in declared order, so the order must not change.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface IColumn2_7
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("DFC2FF10-5CAF-4021-9263-F9C68BC83233")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IColumn2_7
    {
        /// <summary>
        /// The mode crosses as a raw IUnknown pointer, so callers get an untyped object and must
        /// cast it to a suitable interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetMode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMode([In, MarshalAs(UnmanagedType.IUnknown)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetScanRotation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetScanRotation([In] double Angle);
    }
}
