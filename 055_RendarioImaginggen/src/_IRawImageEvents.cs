/*
 * Declares a dispatch-only event interface: calls reach OnImageUpdate through IDispatch with
 * DispId 1 and carry an IRectangle as a COM interface pointer.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("310505BD-C414-4CD8-95F5-511226EE3D63")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface _IRawImageEvents
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1)]
  void OnImageUpdate([In][MarshalAs(UnmanagedType.Interface)] IRectangle pDirty);
}
