/*
 * Declares a vtable-based accessor; Ptr, marked PreserveSig, returns its native result directly as
 * an IntPtr, with Offset 0 when omitted.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("AFE367E6-3B7F-4125-8FFB-6DA650C0FAC0")]
public interface IReadAccessor
{
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    IntPtr Ptr([Optional] [DefaultParameterValue(0)] int Offset);
}
