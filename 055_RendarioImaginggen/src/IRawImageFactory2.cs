/*
 * Declares the dual counterpart of IRawImageFactory with the same three operations, but Create and
 * Adopt take a RawImageDescriptor2 and return IRawImage2.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImageFactory2
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("B7BC66C3-FBB3-456D-AFA1-D185994211D0")]
public interface IRawImageFactory2
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRawImage2 Create(
        [In] [MarshalAs(UnmanagedType.Interface)] RawImageDescriptor2 pIDescriptor,
        [In] [ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRawImage2 Adopt(
        [In] [MarshalAs(UnmanagedType.BStr)] string mapname,
        [In] [MarshalAs(UnmanagedType.Interface)] RawImageDescriptor2 pIDescriptor,
        [In] [ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

    /// <summary>
    /// GetSizeFor keeps the four int arguments of IRawImageFactory and returns an int, so any size
    /// beyond int range cannot be carried back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743810)]
    int GetSizeFor(
        [In] int Width,
        [In] int Height,
        [In] int Stride_x,
        [In] int Stride_y);
}
