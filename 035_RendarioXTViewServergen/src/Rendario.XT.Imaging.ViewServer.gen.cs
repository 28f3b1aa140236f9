/*
 * Declares managed wrappers for a COM view server, so .NET code can create views, look them up,
 * remove them and create data sources on a view. Every class member is extern with InternalCall,
 * so the runtime forwards each call to the COM object named by the class Guid and matches members
 * by DispId. ViewServerClass exposes a Views collection, an ActiveView and, through
 * GetViewServer3, the extended ViewServer3 interface. Event interfaces and their delegates let
 * managed handlers receive notifications raised by the COM side.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{

  /// <summary>
  /// DefaultMember makes Name the member that late-bound callers reach when they name no member.
  /// ComSourceInterfaces declares IViewEvents as the outgoing event interface this object raises.
  /// </summary>
  [
    Guid("F81A8051-1C7E-4B41-86D0-7503CD60259A"),
    DefaultMember("Name"),
    ComSourceInterfaces(typeof(IViewEvents)),
    ClassInterface(ClassInterfaceType.None),
    ComImport
  ]
  public class ViewClass : IView, View, IViewEvents_Event
  {
    /// <summary>
    /// Name is marshaled as a BSTR, and the result comes back as a COM interface pointer typed
    /// IDataSource. The type argument is the int-backed enDataSourceType.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDataSource CreateDatasource([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] enDataSourceType DataSourceType);
      /// <summary>
      /// Only getters are declared here and on Name, so both properties are read-only from managed
      /// code.
      /// </summary>
      public virtual extern Datasources Datasources { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
      public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
  }

  [
    Guid("60B5B03C-89B9-4633-8C11-1A862235FB64"),
    ComSourceInterfaces(typeof(IViewServer3Events)),
    ClassInterface(ClassInterfaceType.None),
    ComImport
  ]
  public class ViewServer3Class : IViewServer3, ViewServer3, IViewServer3Events_Event
  {
    /// <summary>
    /// This is an index-based lookup; the valid range is decided by the COM server and is not
    /// checked in this wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern View GetView([In] int index);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern View GetViewByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    /// <summary>
    /// Unlike ViewServerClass.CreateView, the caller supplies no name here. Both the new view's
    /// name and the view itself come back through out parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
    public virtual extern void CreateView([Out, MarshalAs(UnmanagedType.BStr)] out string Name, [Out, MarshalAs(UnmanagedType.Interface)] out View View);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
    public virtual extern void RemoveView([In, MarshalAs(UnmanagedType.BStr)] string Name);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
    public virtual extern bool IsPrimaryView([In, MarshalAs(UnmanagedType.BStr)] string Name);
    /// <summary>
    /// EnterLegacyMode and ExitLegacyMode both take a process id as a plain int with no marshaling
    /// attribute.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
    public virtual extern void EnterLegacyMode(int ProcessId);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
    public virtual extern void ExitLegacyMode(int ProcessId);
  }

  /// <summary>
  /// TypeLibType 2 is the creatable flag. DefaultMember makes Views the default member for
  /// late-bound access.
  /// </summary>
  [
    Guid("17209DC1-F4AA-4EE9-A98F-F03E09374C87"),
    TypeLibType((short)2),
    DefaultMember("Views"),
    ComSourceInterfaces(typeof(IViewServerEvents)),
    ClassInterface(ClassInterfaceType.None),
    ComImport
  ]
  public class ViewServerClass : IViewServer, ViewServer, IViewServerEvents_Event
  {
    [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern View CreateView([In, MarshalAs(UnmanagedType.BStr)] string Name);
    /// <summary>
    /// Lock, Unlock and IsLocked are three separate COM calls; this wrapper keeps no lock state of
    /// its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
    public virtual extern void Lock();
    [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
    public virtual extern void Unlock();
    [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
    public virtual extern bool IsLocked();
    /// <summary>
    /// Returns the ViewServer3 interface, which leads to the index- and name-based view operations
    /// declared on ViewServer3Class.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ViewServer3 GetViewServer3();
      public virtual extern Views Views { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
      /// <summary>
      /// ActiveView has both a getter and a setter, and each is forwarded to the COM object.
      /// </summary>
      public virtual extern View ActiveView { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
  }

  /// <summary>
  /// This is a dispatch-only event interface: the COM side invokes OnViewRemoved by DispId 1 and
  /// passes a BSTR name.
  /// </summary>
  [
    Guid("C93130F0-9C06-4906-A592-146F89F3BBCD"),
    TypeLibType((short) 0x1000),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    ComImport
  ]
  public interface IViewsEvents
  {
    [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
    void OnViewRemoved([In, MarshalAs(UnmanagedType.BStr)] string Name);
  }

  /// <summary>
  /// ComVisible(false) keeps the delegate hidden from COM. Its signature mirrors OnViewRemoved so
  /// that managed handlers can be attached to that event.
  /// </summary>
  [ComVisible(false)]
  public delegate void IViewsEvents_OnViewRemovedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name);

  [
    Guid("AAA5F990-5D11-49BF-8933-FC29B5A73916"),
    TypeLibType((short) 0x1000),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    ComImport
  ]
  public interface IVirtualImageDataSourceEvents
  {
    /// <summary>
    /// The connection state arrives as a bool argument, while the two paused notifications carry no
    /// data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
    void OnConnectedChanged([In] bool connected);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
    void OnPausedImageChanged();
    [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
    void OnPausedMementoChanged();
  }

  [ComVisible(false)]
  public delegate void IVirtualImageDataSourceEvents_OnConnectedChangedEventHandler([In] bool connected);

  [ComVisible(false)]
  public delegate void IVirtualImageDataSourceEvents_OnPausedImageChangedEventHandler();

  [ComVisible(false)]
  public delegate void IVirtualImageDataSourceEvents_OnPausedMementoChangedEventHandler();

  [
    Guid("007B1A96-24E8-4FF9-B16C-304F9C111BAE"),
    ComSourceInterfaces(typeof(IViewsEvents)),
    ClassInterface(ClassInterfaceType.None),
    ComImport
  ]
  public class ViewsClass : IViews, Views, IViewsEvents_Event, IEnumerable
  {
    [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
    public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string Name);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
    public virtual extern int Count();
    /// <summary>
    /// DispId -4 is the standard new-enum id. The custom marshaler turns the returned IEnumVARIANT
    /// into an IEnumerator, so foreach works over the collection.
    /// </summary>
    [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
      /// <summary>
      /// The indexer looks a view up by its name, passed as a BSTR, rather than by a numeric index.
      /// </summary>
      public virtual extern View this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] { [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
  }

  /// <summary>
  /// Values reach CreateDatasource as an int, so the COM side receives 0 or 1.
  /// </summary>
  public enum enDataSourceType : int
  {
    enDataSourceTypeDualBeam = 0,
    enDataSourceTypePatterning = 1,
  }
}
