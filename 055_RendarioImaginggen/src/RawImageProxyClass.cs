/*
 * Binds to a creatable native object with the same members as RawImageClass: read and write
 * accessors, Clone under a RawImageAccess, Subscribe and Unsubscribe for events, Dispose and
 * Descriptor. Each member is an extern call that the runtime forwards to the native side. Unlike
 * RawImageClass, it carries TypeLibTypeFlags.FCanCreate, so it can be instantiated directly with
 * new, which the runtime turns into activating the class named by the Guid.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("5A7D4890-8399-4EB7-9A68-4B5DAE2D5426")]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class RawImageProxyClass : IRawImage2, RawImageProxy, IRawImage
{
  /// <summary>
  /// prescale is 1.0 when omitted, and pRect is passed by reference, giving the native side the
  /// address of the caller's tagRECT.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ReadAccessor GetReadAccess([In] ref tagRECT pRect, double prescale = 1.0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern WriteAccessor GetWriteAccess();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern IRawImage2 Clone([In][ComAliasName("Rendario.Imaging.gen.RawImageAccess")] RawImageAccess access);

  /// <summary>
  /// Without a mode argument, the handler is subscribed with EventMode.RawImage_Asynchronous.
  /// </summary>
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

  /// <summary>
  /// These explicit IRawImage members mirror the public ones but return the older interface types,
  /// so callers holding an IRawImage reach the same native object.
  /// </summary>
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
