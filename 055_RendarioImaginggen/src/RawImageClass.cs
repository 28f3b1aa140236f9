/*
 * Binds to a native COM image object, and every member is an extern call that the runtime forwards
 * to it. Callers get pixel access through a ReadAccessor or WriteAccessor, copy the image with
 * Clone under a RawImageAccess, and add or remove IRawImageEvents handlers with Subscribe and
 * Unsubscribe. The public members serve IRawImage2. The explicit IRawImage members serve calls
 * made through an IRawImage reference on the same object.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("32C2FEC2-E518-4F14-9855-94ABC3F026E9")]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
public class RawImageClass : IRawImage2, RawImage, IRawImage
{
  /// <summary>
  /// pRect is passed by reference, so native code receives the address of the caller's tagRECT.
  /// prescale is 1.0 when omitted.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ReadAccessor GetReadAccess([In] ref tagRECT pRect, double prescale = 1.0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern WriteAccessor GetWriteAccess();

  /// <summary>
  /// Returns IRawImage2, whereas the explicit IRawImage.Clone below returns IRawImage for callers
  /// of the older interface.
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

  /// <summary>
  /// This explicit getter serves IRawImage callers, and the public Descriptor at the end of the
  /// class serves calls made on the class itself.
  /// </summary>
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
    public virtual extern RawImageDescriptor Descriptor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
}
