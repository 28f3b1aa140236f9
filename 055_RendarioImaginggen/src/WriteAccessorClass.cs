/*
 * Binds to the native write accessor. Ptr returns a native-sized pointer for an offset, 0 by
 * default, and uses PreserveSig, so no HRESULT becomes an exception. Invalidate passes a tagRECT
 * by reference.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("6B776DF9-53BA-4FC0-A3F1-DDB7D2150132")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
public class WriteAccessorClass : IWriteAccessor, WriteAccessor
{
  [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
  public virtual extern nint Ptr(int Offset = 0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Invalidate([Optional][In] ref tagRECT pDirty);
}
