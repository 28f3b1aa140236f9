/*
 * Declares the vtable-based recoding interface that CoRecoderClass implements, with the same five
 * methods in the same order. Recode, Rewrite and Cast work between a source and destination
 * described by RawImageDescriptorData, over a source rectangle placed at a destination point;
 * RawImageDataSize writes a size into a ref uint.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FCB8E7A6-C0D1-44C1-86BD-A64F4329318E")]
public interface IRecode
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Recode(
        ref RawImageDescriptorData pSrcDescr,
        IntPtr src,
        ref RawImageDescriptorData pDstDescr,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Rewrite(
        ref RawImageDescriptorData pSrcDescr,
        IntPtr src,
        ref RawImageDescriptorData pDstDescr,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);

    /// <summary>
    /// ppIRecoder is ref, so the native side can replace whatever reference the caller passes in
    /// with the new ILUTRecode.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateLUTRecoder(
        ref RawImageDescriptorData pSrcDescr,
        ref RawImageDescriptorData pDstDescr,
        [MarshalAs(UnmanagedType.Interface)] ref ILUTRecode ppIRecoder);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void RawImageDataSize(
        [MarshalAs(UnmanagedType.Interface)] RawImageDescriptor pIDescriptor,
        ref uint pSize);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Cast(
        ref RawImageDescriptorData pSrcDescr,
        IntPtr src,
        ref RawImageDescriptorData pDstDescr,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);
}
