/*
 * Binds to a creatable native descriptor object that holds settings per channel. Each get_ and
 * set_ pair shares one DispId, so the two methods form the getter and setter of a single indexed
 * COM property keyed by the channel number.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("8425F42D-445C-46A8-855C-9D350E1EFB49")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
public partial class RawImageDescriptorClass : IRawImageDescriptor, RawImageDescriptor
{
  /// <summary>
  /// DispId 5 pairs this getter with set_Encoding below, and the channel argument picks which
  /// channel's encoding is read.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  [SpecialName]
  [return: ComAliasName("Rendario.Imaging.gen.RawImageEncoding")]
  public virtual extern RawImageEncoding get_Encoding([In] int channel);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(5)]
  [SpecialName]
  public virtual extern void set_Encoding([In] int channel, [In][ComAliasName("Rendario.Imaging.gen.RawImageEncoding")] RawImageEncoding pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  [SpecialName]
  public virtual extern int get_Offset([In] int channel);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  [SpecialName]
  public virtual extern void set_Offset([In] int channel, [In] int pVal);

  /// <summary>
  /// Stride_x (DispId 7) and Stride_y (DispId 8) follow the same per-channel get and set pattern as
  /// Encoding and Offset.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  [SpecialName]
  public virtual extern int get_Stride_x([In] int channel);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  [SpecialName]
  public virtual extern void set_Stride_x([In] int channel, [In] int pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(8)]
  [SpecialName]
  public virtual extern int get_Stride_y([In] int channel);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(8)]
  [SpecialName]
  public virtual extern void set_Stride_y([In] int channel, [In] int pVal);
}
