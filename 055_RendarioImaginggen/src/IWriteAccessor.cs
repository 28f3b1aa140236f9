/*
 * Declares a vtable-based write accessor: Ptr returns a native address for an Offset, and
 * Invalidate takes an optional dirty rectangle by reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("99D0CE35-3A4B-4AB1-8CE7-3DD02341AD51")]
public interface IWriteAccessor
{
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    IntPtr Ptr([Optional] [DefaultParameterValue(0)] int Offset);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Invalidate([In] [Optional] ref tagRECT pDirty);
}
