/*
 * Binds to a creatable native object. Its Subscribe takes an IRawImageEvents handler without the
 * mode argument the image classes offer, and its GetData passes a tagRECT by reference together
 * with an int size and an out byte.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("3F5CE5FF-74CB-4154-A0A0-8639CD088947")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
public class RawImageStubClass : IRawImageStub, RawImageStub
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Subscribe([In][MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void GetData([In] ref tagRECT pRect, [In] int size, [Out] out byte data);
}
