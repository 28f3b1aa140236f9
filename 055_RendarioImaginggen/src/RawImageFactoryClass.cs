/*
 * Binds to a creatable native factory that returns images for a descriptor and a RawImageAccess
 * value, with Adopt also taking a mapname string. Create and Adopt each come in two forms. One
 * form takes RawImageDescriptor2 and returns IRawImage2, and the other takes RawImageDescriptor
 * and returns IRawImage, so C# tells the overloads apart by descriptor type. GetSizeFor returns an
 * int computed natively from width, height and the two strides.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("7320FCC9-89F2-4086-AAA3-71D047541C23")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class RawImageFactoryClass : IRawImageFactory2, RawImageFactory, IRawImageFactory
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610743808)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IRawImage2 Create([In][MarshalAs(UnmanagedType.Interface)] RawImageDescriptor2 pIDescriptor, [In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  /// <summary>
  /// mapname is marshalled as a BSTR, and the descriptor is passed as a COM interface pointer.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610743809)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IRawImage2 Adopt([In][MarshalAs(UnmanagedType.BStr)] string mapname, [In][MarshalAs(UnmanagedType.Interface)] RawImageDescriptor2 pIDescriptor, [In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610743810)]
  public virtual extern int GetSizeFor([In] int Width, [In] int Height, [In] int Stride_x, [In] int Stride_y);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IRawImage Create([In][MarshalAs(UnmanagedType.Interface)] RawImageDescriptor pIDescriptor, [In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IRawImage Adopt([In][MarshalAs(UnmanagedType.BStr)] string mapname, [In][MarshalAs(UnmanagedType.Interface)] RawImageDescriptor pIDescriptor, [In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  /// <summary>
  /// GetSizeFor appears twice with identical parameters, so the IRawImageFactory copy must be
  /// explicit, and it answers only calls made through that interface.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  extern int IRawImageFactory.GetSizeFor([In] int Width, [In] int Height, [In] int Stride_x, [In] int Stride_y);
}
