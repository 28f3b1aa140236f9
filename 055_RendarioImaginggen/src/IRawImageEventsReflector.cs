/*
 * Declares a dual COM interface with Connect, taking an IRawImage2, and argument-less Disconnect;
 * its DispIds equal those of IRawImageAddressor's Attach and Detach.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImageEventsReflector
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("71D3E07D-673A-4808-B5FB-F576F6179356")]
public interface IRawImageEventsReflector
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    void Connect(
        [In] [MarshalAs(UnmanagedType.Interface)] IRawImage2 pIRawImage);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    void Disconnect();
}
