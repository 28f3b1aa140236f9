/*
 * Declares a vtable-based COM interface to subscribe one IRawImageEvents handler, with no mode
 * argument, and to read data for a rectangle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImageStub
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A9E900C0-8C17-432E-87F7-6FCD9F908215")]
public interface IRawImageStub
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Subscribe(
        [In] [MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetData(
        [In] ref tagRECT pRect,
        [In] int size,
        out byte data);
}
