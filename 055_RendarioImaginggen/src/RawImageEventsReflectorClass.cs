/*
 * Binds to a creatable native object whose Connect takes an IRawImage2 as a COM interface pointer
 * and whose Disconnect takes no argument. The source interface named in ComSourceInterfaces is
 * _IRawImageEvents, whose OnImageUpdate matches _IRawImageEvents_OnImageUpdateEventHandler.
 */
namespace Rendario.Imaging.gen;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("292197F7-BA70-49FB-9383-B34742B9BA87")]
[ComSourceInterfaces("Rendario.Imaging.gen._IRawImageEvents\0\0")]
[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class RawImageEventsReflectorClass : IRawImageEventsReflector, RawImageEventsReflector, _IRawImageEvents_Event
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610743808)]
  public virtual extern void Connect([In][MarshalAs(UnmanagedType.Interface)] IRawImage2 pIRawImage);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610743809)]
  public virtual extern void Disconnect();
}
