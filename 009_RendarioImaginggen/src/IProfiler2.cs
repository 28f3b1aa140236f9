/*
 * Mirrors IProfiler member for member, with the same signatures and dispatch ids, but derives from
 * IRawImageFilter2 and has its own Guid. A ProfilerClass object answers to both interfaces, and
 * Line, Radial and Axial each return a Profile interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("14F966B1-A45C-4D06-8D22-60F71572AF26")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IProfiler2 : IRawImageFilter2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        new void Disconnect();

        /// <summary>
        /// Same signature as IProfiler.Line; ProfilerClass serves this interface through its public
        /// Line method rather than an explicit implementation.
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
