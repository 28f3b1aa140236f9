/*
 * Declares the dual COM interface for taking profiles from the COM object. Line runs between two
 * coordinates, and Line, Radial and Axial each return a Profile interface pointer. Disconnect is
 * redeclared first so the slot from IRawImageFilter stays ahead of dispatch ids 1 to 3.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("74B51694-B3F8-4AB0-8509-3CF6331B48A4")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IProfiler : IRawImageFilter
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        new void Disconnect();

        /// <summary>
        /// pI1 and pI2 cross as COM interface pointers. integrate is an int rather than a bool, so
        /// any integer value passes unchanged to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Profile Line([In, MarshalAs(UnmanagedType.Interface)] ICoordinate pI1, [In, MarshalAs(UnmanagedType.Interface)] ICoordinate pI2, [In] int integrate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Profile Radial();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Profile Axial();
    }
}
