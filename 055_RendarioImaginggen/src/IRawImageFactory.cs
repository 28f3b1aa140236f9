/*
 * Declares the vtable-based factory for IRawImage: Create takes a descriptor and access level,
 * Adopt takes the same plus a name string marshalled as a BSTR, and GetSizeFor returns an int from
 * width, height and both strides.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C1FF0A88-FE39-496D-A627-112D4958A758")]
public interface IRawImageFactory
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRawImage Create(
        [In] [MarshalAs(UnmanagedType.Interface)] RawImageDescriptor pIDescriptor,
        [In] [ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRawImage Adopt(
        [In] [MarshalAs(UnmanagedType.BStr)] string mapname,
        [In] [MarshalAs(UnmanagedType.Interface)] RawImageDescriptor pIDescriptor,
        [In] [ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetSizeFor(
        [In] int Width,
        [In] int Height,
        [In] int Stride_x,
        [In] int Stride_y);
}
