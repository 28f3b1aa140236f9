/*
 * Binds to the native read accessor, whose Ptr returns a native-sized pointer for an offset that
 * is 0 when omitted. PreserveSig hands the native return value back as it is, so no HRESULT is
 * turned into an exception.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("BCB28B87-72F3-4C3D-B7C6-94F706029901")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[ComImport]
public class ReadAccessorClass : IReadAccessor, ReadAccessor
{
  [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
  public virtual extern nint Ptr(int Offset = 0);
}
