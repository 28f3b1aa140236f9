/*
 * Declares a second image interface that adds a read accessor limited to a rectangle with a
 * prescale factor, plus Dispose; clones come back as IRawImage2. With no InterfaceType attribute,
 * the runtime treats it as dual.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImage2
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[Guid("4D0A2A89-9600-4E65-9F1D-A6AA74568D04")]
public interface IRawImage2
{
    /// <summary>
    /// prescale is 1 when omitted; pRect is passed by reference but marked In, so it travels only
    /// to the native side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ReadAccessor GetReadAccess(
        [In] ref tagRECT pRect,
        double prescale = 1d);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    WriteAccessor GetWriteAccess();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRawImage2 Clone([In] [ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Subscribe(
        [In] [MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler,
        [ComAliasName("Rendario.Imaging.gen.EventMode")] EventMode mode = EventMode.RawImage_Asynchronous);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Unsubscribe([In] [MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dispose();
    RawImageDescriptor Descriptor { get; }
}
