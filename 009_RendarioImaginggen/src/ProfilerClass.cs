/*
 * Binds a creatable COM class, identified by the Guid below. Constructing ProfilerClass has the
 * runtime create the COM object, and each extern InternalCall member forwards to it. Disconnect,
 * Line, Radial and Axial each appear twice: once as public virtual members serving IProfiler2 and
 * direct callers, and once as explicit IProfiler implementations. Unlike FFTClass, every IProfiler
 * member has a public twin.
 */
using Rendario.Imaging.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// ClassInterfaceType.None means callers go through the listed interfaces, not through a class
    /// interface built by the runtime.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3636FD47-0FED-4D70-81C3-A3C5FE1C8CCB")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ProfilerClass : IProfiler2, Profiler, IProfiler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        public virtual extern void Disconnect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Profile Line([In, MarshalAs(UnmanagedType.Interface)] ICoordinate pI1, [In, MarshalAs(UnmanagedType.Interface)] ICoordinate pI2, [In] int integrate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Profile Radial();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Profile Axial();

        /// <summary>
        /// Explicit implementations are reached only through an IProfiler reference; a call on a
        /// ProfilerClass variable picks the public members above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IProfiler.Disconnect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Profile IProfiler.Line([In, MarshalAs(UnmanagedType.Interface)] ICoordinate pI1, [In, MarshalAs(UnmanagedType.Interface)] ICoordinate pI2, [In] int integrate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Profile IProfiler.Radial();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Profile IProfiler.Axial();
    }
}
