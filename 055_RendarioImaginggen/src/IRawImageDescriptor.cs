/*
 * Declares a dual COM interface for an image layout kept per channel: encoding, offset, and x and
 * y strides, each read or set by channel index.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Interface IRawImageDescriptor
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("4380EAFD-EC11-4673-BF6A-206C5B2065B9")]
public interface IRawImageDescriptor
{
    /// <summary>
    /// Each get_/set_ pair shares one DispId and is marked SpecialName, so late-bound clients see
    /// Encoding, Offset, Stride_x and Stride_y as properties indexed by channel, while C# callers
    /// call these methods directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(5)]
    [return: ComAliasName("Rendario.Imaging.gen.RawImageEncoding")]
    RawImageEncoding get_Encoding([In] int channel);

    /// <summary>
    /// pVal is named like an out pointer but is passed by value and marked In.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(5)]
    void set_Encoding(
        [In] int channel,
        [In] [ComAliasName("Rendario.Imaging.gen.RawImageEncoding")] RawImageEncoding pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(6)]
    int get_Offset([In] int channel);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(6)]
    void set_Offset(
        [In] int channel,
        [In] int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(7)]
    int get_Stride_x([In] int channel);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(7)]
    void set_Stride_x(
        [In] int channel,
        [In] int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(8)]
    int get_Stride_y([In] int channel);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(8)]
    void set_Stride_y(
        [In] int channel,
        [In] int pVal);
}
