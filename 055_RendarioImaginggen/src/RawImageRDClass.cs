/*
 * Binds to another native image object that exposes IRawImage2 and IRawImage, with members
 * matching RawImageClass: pixel access through ReadAccessor and WriteAccessor, Clone, Subscribe
 * and Unsubscribe for IRawImageEvents handlers, Dispose and Descriptor. Every member is extern, so
 * all behaviour comes from the native class bound by the Guid. Like RawImageClass and unlike
 * RawImageProxyClass, it has no FCanCreate flag.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("6B42B717-900C-4FEC-86BD-C0781524E0CB")]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
public class RawImageRDClass : IRawImage2, RawImageRD, IRawImage
{
  /// <summary>
  /// Both GetReadAccess overloads return a ReadAccessor. This one also takes a rectangle by
  /// reference and a prescale that defaults to 1.0.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ReadAccessor GetReadAccess([In] ref tagRECT pRect, double prescale = 1.0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern WriteAccessor GetWriteAccess();

  /// <summary>
  /// The public Clone returns IRawImage2 and the explicit IRawImage.Clone returns IRawImage. C#
  /// allows both only because one of them is explicit.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IRawImage2 Clone([In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Subscribe([In][MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler, [ComAliasName("Rendario.Imaging.gen.EventMode")] EventMode mode = EventMode.RawImage_Asynchronous);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Unsubscribe([In][MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Dispose();

  extern RawImageDescriptor IRawImage.Descriptor
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    get;
  }

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ReadAccessor GetReadAccess();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  extern WriteAccessor IRawImage.GetWriteAccess();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  extern IRawImage IRawImage.Clone([In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  [MethodImpl(MethodImplOptions.InternalCall)]
  extern void IRawImage.Subscribe([In][MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler, [ComAliasName("Rendario.Imaging.gen.EventMode")] EventMode mode = EventMode.RawImage_Asynchronous);

  [MethodImpl(MethodImplOptions.InternalCall)]
  extern void IRawImage.Unsubscribe([In][MarshalAs(UnmanagedType.Interface)] IRawImageEvents pIHandler);
    /// <summary>
    /// This public getter serves calls made on the class, while the explicit IRawImage.Descriptor
    /// above covers calls through that interface.
    /// </summary>
    public virtual extern RawImageDescriptor Descriptor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
}
