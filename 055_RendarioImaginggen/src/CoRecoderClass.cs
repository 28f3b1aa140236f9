/*
 * Exposes a creatable COM class, identified by its Guid, whose extern methods the runtime forwards
 * to the native object behind IRecode; constructing CoRecoderClass creates that object. Recode,
 * Rewrite and Cast share one argument shape: source and destination descriptors with raw pointers,
 * a source rectangle and a destination point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Class CoRecoder
/// </summary>
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("EED62D6E-0468-483D-848C-4B23A0F1C3DD")]
public class CoRecoderClass : IRecode, CoRecoder
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Recode(
        ref RawImageDescriptorData pSrcDescr,
        IntPtr src,
        ref RawImageDescriptorData pDstDescr,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Rewrite(
        ref RawImageDescriptorData pSrcDescr,
        IntPtr src,
        ref RawImageDescriptorData pDstDescr,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);

    /// <summary>
    /// ILUTRecode's own Recode and Cast take no descriptors, so the pair given here is the only
    /// format information that object is handed; the new interface comes back through the ref
    /// parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CreateLUTRecoder(
        ref RawImageDescriptorData pSrcDescr,
        ref RawImageDescriptorData pDstDescr,
        [MarshalAs(UnmanagedType.Interface)] ref ILUTRecode ppIRecoder);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RawImageDataSize(
        [MarshalAs(UnmanagedType.Interface)] RawImageDescriptor pIDescriptor,
        ref uint pSize);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cast(
        ref RawImageDescriptorData pSrcDescr,
        IntPtr src,
        ref RawImageDescriptorData pDstDescr,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);
}
