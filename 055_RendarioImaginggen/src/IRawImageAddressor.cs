/*
 * Declares a dual COM interface with Attach, taking an IRawImage2, and argument-less Detach; the
 * DispIds fix their numbers for late-bound callers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImageAddressor
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("954E5CBB-2426-45E2-92FC-C0099A1191FF")]
public interface IRawImageAddressor
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    void Attach(
        [In] [MarshalAs(UnmanagedType.Interface)] IRawImage2 pIRawImage);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    void Detach();
}
