/*
 * Exposes the creatable COM class, identified by its Guid, that implements IRawImageAddressor;
 * constructing it creates the native object, and Attach and Detach forward to it with the
 * interface's DispIds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Class RawImageAddressor
/// </summary>
[ComImport]
[Guid("BFA09C4A-8074-409A-8C45-60CE1833EC1E")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class RawImageAddressorClass : IRawImageAddressor, RawImageAddressor
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    public virtual extern void Attach(
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        IRawImage2 pIRawImage);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    public virtual extern void Detach();
}
