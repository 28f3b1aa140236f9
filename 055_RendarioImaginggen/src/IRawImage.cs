/*
 * Declares the vtable-based COM interface for an image: its descriptor, read and write accessors,
 * a clone with a chosen RawImageAccess, and subscription of IRawImageEvents handlers, which take
 * OnImageUpdate calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("59EF4C62-8652-4A84-BFB4-B978CE577C6E")]
public interface IRawImage
{
    [DispId(1610678272)]
    RawImageDescriptor Descriptor
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ReadAccessor GetReadAccess();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    WriteAccessor GetWriteAccess();

    /// <summary>
    /// Clone returns IRawImage, so the copy is used through this same interface with the access
    /// level passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRawImage Clone([In] [ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

    /// <summary>
    /// When the caller omits mode, RawImage_Asynchronous is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Subscribe(
        [In] [MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler,
        [ComAliasName("Rendario.Imaging.gen.EventMode")] EventMode mode = EventMode.RawImage_Asynchronous);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Unsubscribe([In] [MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler);
}
