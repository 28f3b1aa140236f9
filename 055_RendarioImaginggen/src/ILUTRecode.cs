/*
 * Declares a vtable-based COM interface for the object returned by CreateLUTRecoder: it converts
 * regions between two pointers and holds contrast, brightness, gamma and sigma values plus a
 * colour table keyed by a double position. Getters write into ref doubles or a ref uint rather
 * than returning values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

/// <summary>
/// Being IUnknown-based, calls bind by slot in declared order, so the members here must not be
/// reordered or removed.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D9E967C9-526B-4FD6-B155-0472A7D46AEE")]
public interface ILUTRecode
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Recode(
        IntPtr src,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetContrast(ref double pValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetContrast(double c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBrightness(ref double pValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetBrightness(double b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetGamma(ref double pValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetGamma(double g);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSigma(ref double pValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetSigma(double s);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetColor(double at, ref uint pValue);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetColor(double at, uint c);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResetColorLUT();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Cast(
        IntPtr src,
        IntPtr dst,
        ref tagRECT pSrcRect,
        ref tagPOINT pDstPoint);
}
