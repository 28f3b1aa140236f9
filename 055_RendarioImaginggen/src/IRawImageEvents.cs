/*
 * Declares the vtable-based callback interface given to Subscribe; OnImageUpdate receives an
 * IRawImage and a dirty rectangle passed by reference as In.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImageEvents
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[Guid("7E5B7C2A-3B1B-4D79-8B06-418D328A6EAE")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IRawImageEvents
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnImageUpdate(
        [In] [MarshalAs(UnmanagedType.Interface)] IRawImage pIRawImage,
        [In] ref tagRECT pDirty);
}
