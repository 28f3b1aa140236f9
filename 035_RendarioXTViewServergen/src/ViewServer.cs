/*
 * Declares managed views of COM interfaces for a view server, its views, data sources, detector
 * collections, beam and auto-function objects. It also declares the event source interfaces the
 * COM side calls back on, plus one delegate for each event method. No method has a managed body:
 * ComImport with the IID in each Guid attribute makes the runtime route every call to the COM
 * object. Dual and IUnknown interfaces are called by vtable slot, while dispatch-only ones go
 * through IDispatch using the DispId. Because no member sets PreserveSig, a failing HRESULT
 * surfaces as an exception and a native retval becomes the C# return value. Types connect only
 * through return types, such as IViewServer handing out Views, View and ViewServer3, and IView
 * handing out Datasources and IDataSource.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    /// <summary>
    /// No InterfaceType is given, so the runtime treats this as dual. Managed calls use vtable
    /// slots in declaration order after the IDispatch methods, so inserting or reordering members
    /// shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("3A261001-7D59-495D-AFC4-A8C26AED7FD3")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBeam3
    {
        /// <summary>
        /// Passes the process id through as a 32-bit integer; ExitLegacyMode below takes the same
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void EnterLegacyMode(int ProcessId);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void ExitLegacyMode(int ProcessId);
        /// <summary>
        /// MarshalAs(Interface) tells the marshaler to expect an interface pointer rather than a
        /// VARIANT; the pointer is wrapped and typed as VirtualImageDataSource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        VirtualImageDataSource GetVirtualImageDataSource();
    }

    /// <summary>
    /// Dispatch-only source interface: the COM object fires its event through IDispatch::Invoke
    /// with DispId 1, so the DispId, not member order, is what has to match the native side.
    /// </summary>
    [ComImport()]
    [Guid("63F2D07C-1AFB-4DDA-9256-A7C6AAE8FD19")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IBeam3Events
    {
        /// <summary>
        /// Marked [In], so the value is copied to the handler only and nothing flows back to the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnIsInLegacyModeChanged([In] bool inLegacyMode);
    }
    /// <summary>
    /// Managed handler shape with the same parameter list as OnIsInLegacyModeChanged;
    /// ComVisible(false) keeps the delegate type itself hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IBeam3Events_OnIsInLegacyModeChangedEventHandler([In] bool inLegacyMode);

    /// <summary>
    /// Source interface for one parameterless notification, dispatched by DispId 1.
    /// </summary>
    [ComImport()]
    [Guid("8B8EA99E-7D02-404B-B9F9-45905141A803")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IBeamEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnActiveDetectorListChanged();
    }
    /// <summary>
    /// Handler shape for OnActiveDetectorListChanged; the event carries no data, so any new state
    /// has to be read back from the source object.
    /// </summary>
    [ComVisible(false)]
    public delegate void IBeamEvents_OnActiveDetectorListChangedEventHandler();

    /// <summary>
    /// Name-keyed collection of data sources. It inherits IEnumerable so foreach works, but only
    /// the members redeclared below get COM vtable slots.
    /// </summary>
    [ComImport()]
    [Guid("7A19B02A-9183-41EC-A1ED-672D71F7441A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDataSources : System.Collections.IEnumerable
    {
        /// <summary>
        /// Takes the same Name string the indexer uses; the string is marshaled as a BSTR for the
        /// duration of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Remove([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Count is a method, not a property, so callers write Count(); on the dispatch side it is
        /// DispId 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        int Count();
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The native side returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler presents it as an IEnumerator. The new keyword hides
        /// IEnumerable.GetEnumerator so that this declaration owns the slot and the marshaling. The
        /// marshaler is named by full assembly name in the string and has to load at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so late-bound callers can index the
        /// collection directly. Declared last, its getter takes the slot after GetEnumerator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        IDataSource this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] { [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Source interface with a single parameterless event under DispId 1.
    /// </summary>
    [ComImport()]
    [Guid("4A1CED37-B264-499B-9211-F894E42BF838")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorListEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnActiveDetectorTypeChanged();
    }
    /// <summary>
    /// Handler shape for OnActiveDetectorTypeChanged; no payload is passed to the handler.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDetectorListEvents_OnActiveDetectorTypeChangedEventHandler();

    /// <summary>
    /// Collection of DetectorList objects indexed by int position rather than by name.
    /// </summary>
    [ComImport()]
    [Guid("7B05EC7F-A312-4A15-B584-14288776EF54")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorLists : System.Collections.IEnumerable
    {
        /// <summary>
        /// The property and its getter both carry DispId 0, making this the default member; the
        /// getter returns an interface pointer wrapped as DetectorList.
        /// </summary>
        [DispId(0)]
        DetectorList this[[In] int index]
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// In all four int- or enum-indexed collections in this file, the indexer is DispId 0 and
        /// Count is DispId 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        int Count();
        /// <summary>
        /// Same enumerator pattern as IDataSources: an IEnumVARIANT behind an IEnumerator, so
        /// foreach yields each element typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The last three members are plain properties with no DispId or MarshalAs attributes; they
    /// still occupy vtable slots, in declaration order, after GetPathForDetector.
    /// </summary>
    [ComImport()]
    [Guid("91042EAD-E686-48DA-9EBD-EADAB6224CFE")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorMode
    {
        /// <summary>
        /// The caller passes an IDetector interface pointer and gets the path back through an out
        /// BSTR, which the marshaler converts to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void GetPathForDetector(
            [In] [MarshalAs(UnmanagedType.Interface)] Instrument.gen.IDetector Detector,
            [MarshalAs(UnmanagedType.BStr)] [Out] out string Path);
        /// <summary>
        /// Getter-only; each read is a separate COM call rather than a cached field.
        /// </summary>
        Rendario.XT.Instrument.gen.IDetector ActiveDetector { get; }
        /// <summary>
        /// Returns the same enDetectorMode enum that IDetectorModes uses as its indexer key.
        /// </summary>
        Rendario.XT.Instrument.gen.enDetectorMode DetectorMode { get; }
        /// <summary>
        /// Returns the int-indexed IDetectors2 collection declared below.
        /// </summary>
        IDetectors2 Detectors { get; }
    }

    /// <summary>
    /// Its only event is DispId 2, and the native side has to fire that id for a handler to run.
    /// </summary>
    [ComImport()]
    [Guid("2FFD0406-D5AD-4D49-B19D-5677556B227B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorModeEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void OnActiveDetectorChanged();
    }
    /// <summary>
    /// Handler shape for OnActiveDetectorChanged; no payload is passed.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDetectorModeEvents_OnActiveDetectorChangedEventHandler();

    /// <summary>
    /// Collection keyed by the enDetectorMode enum instead of an int position, so lookup is by mode
    /// value.
    /// </summary>
    [ComImport()]
    [Guid("B7707DE6-4851-4480-BBC4-05EF160F16B6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorModes : System.Collections.IEnumerable
    {
        /// <summary>
        /// The enum key is marshaled as its underlying integer; DispId 0 makes this indexer the
        /// default member.
        /// </summary>
        [DispId(0)]
        DetectorMode this[[In] Rendario.XT.Instrument.gen.enDetectorMode DetectorMode]
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        int Count();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Source interface with one parameterless event under DispId 1.
    /// </summary>
    [ComImport()]
    [Guid("E2C90AEC-E0D3-405D-A418-D672D93DEE9C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorTypeEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnActiveDetectorModeChanged();
    }
    /// <summary>
    /// Handler shape for OnActiveDetectorModeChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDetectorTypeEvents_OnActiveDetectorModeChangedEventHandler();

    /// <summary>
    /// Same shape as IDetectorModes, but keyed by enDetectorType and yielding DetectorType objects.
    /// </summary>
    [ComImport()]
    [Guid("34E0FC5A-2EB4-47E0-B1D9-C644E257F0BB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDetectorTypes : System.Collections.IEnumerable
    {
        [DispId(0)]
        DetectorType this[[In] Rendario.XT.Instrument.gen.enDetectorType DetectorType]
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        int Count();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Int-indexed collection of IDetector interfaces from the Instrument namespace;
    /// IDetectorMode.Detectors returns this type.
    /// </summary>
    [ComImport()]
    [Guid("625A87FE-17FA-4BB2-90BF-1333B6378A2A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDetectors2 : System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns the IDetector interface type directly, unlike IDetectorLists, whose indexer
        /// returns the DetectorList type.
        /// </summary>
        [DispId(0)]
        Rendario.XT.Instrument.gen.IDetector this[[In] int index]
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        int Count();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Source interface whose event reports the newly active beam as an enDBBeamType argument.
    /// </summary>
    [ComImport()]
    [Guid("DDBB4274-BB37-4062-87B3-BE551973E1D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IDualBeamDataSourceEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnActiveBeamChanged([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);
    }
    /// <summary>
    /// Handler shape for OnActiveBeamChanged; the enum value arrives as the handler's only
    /// argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDualBeamDataSourceEvents_OnActiveBeamChangedEventHandler([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);

    /// <summary>
    /// Exposes five auto functions, each as a read-only property returning a Common Action object;
    /// DispIds 1 to 5 follow declaration order.
    /// </summary>
    [ComImport()]
    [Guid("DBBCD787-D0EA-418C-909D-EA469614FDF0")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IImageAutoFunctions
    {
        /// <summary>
        /// The property and its getter carry the same DispId, so dispatch callers and vtable
        /// callers reach the same member.
        /// </summary>
        [DispId(1)]
        Rendario.XT.Common.gen.Action AutoGainOffset
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2)]
        Rendario.XT.Common.gen.Action AutoFocus
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(3)]
        Rendario.XT.Common.gen.Action AutoLensAlignment
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(4)]
        Rendario.XT.Common.gen.Action AutoGunTiltAlignment
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Last slot of the interface; any new property has to go after it to keep the earlier
        /// slots in place.
        /// </summary>
        [DispId(5)]
        Rendario.XT.Common.gen.Action AutoStigmator
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Dual interface with a single method.
    /// </summary>
    [ComImport()]
    [Guid("46155346-8E5F-48A5-8B64-7FF0086D0F74")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPatternDataSource3
    {
        /// <summary>
        /// A bool return with no MarshalAs uses the COM default, VARIANT_BOOL. A false result is an
        /// ordinary return, while a failing HRESULT still throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        bool TryConnectPatternList();
    }

    /// <summary>
    /// DefaultMember("Name") makes reflection report Name as the default member for late-bound
    /// callers; C# code still has to name the property.
    /// </summary>
    [ComImport()]
    [Guid("128DEB6C-CB87-47E5-BCAB-69773E869E1C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Reflection.DefaultMember("Name")]
    public interface IView
    {
        /// <summary>
        /// Returns the new data source's IDataSource interface. The same name and enDataSourceType
        /// pair is what IViewEvents.OnDatasourceAdded delivers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataSource CreateDatasource(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] enDataSourceType DataSourceType);
        /// <summary>
        /// Read-only properties without DispId attributes; they take vtable slots after
        /// CreateDatasource, in this order.
        /// </summary>
        Datasources Datasources { get; }
        /// <summary>
        /// A string with no MarshalAs in a COM interface is marshaled as a BSTR by default.
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// Legacy-mode pair for a view, taking the same int ProcessId as IBeam3 and IViewServer3 but
    /// using DispIds 1 and 2.
    /// </summary>
    [ComImport()]
    [Guid("9DC864A6-8286-4913-8AF9-DD134654F4C4")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IView3
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void EnterLegacyMode(int ProcessId);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void ExitLegacyMode(int ProcessId);
    }

    /// <summary>
    /// Source interface whose event passes the new data source's name and type.
    /// </summary>
    [ComImport()]
    [Guid("46AC5FF4-10AD-4538-8350-DD4491DEE3CC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IViewEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnDatasourceAdded(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] enDataSourceType DataSourceType);
    }
    /// <summary>
    /// Handler shape matching OnDatasourceAdded parameter for parameter.
    /// </summary>
    [ComVisible(false)]
    public delegate void IViewEvents_OnDatasourceAddedEventHandler(
        [In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] enDataSourceType DataSourceType);

    /// <summary>
    /// Top-level server interface; DefaultMember("Views") points late-bound default access at the
    /// Views collection.
    /// </summary>
    [ComImport()]
    [Guid("6F168433-BB4C-4F73-97AE-30CCEA2E414F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [System.Reflection.DefaultMember("Views")]
    public interface IViewServer
    {
        /// <summary>
        /// Creates a view under a name the caller chooses and returns it as a View. In
        /// IViewServer3.CreateView, by contrast, the name comes back as an out value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        View CreateView([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Lock, Unlock and IsLocked are independent COM calls, and nothing here pairs them. A
        /// caller that locks has to reach Unlock on every path, including when an exception is
        /// thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Lock();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Unlock();
        /// <summary>
        /// Lock state comes back as a VARIANT_BOOL converted to a managed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        bool IsLocked();
        /// <summary>
        /// Route from this interface to the IViewServer3 members, returned typed as ViewServer3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ViewServer3 GetViewServer3();
        Views Views { get; }
        /// <summary>
        /// Read-write property; setting it is a COM call that passes the View's interface pointer
        /// to the server.
        /// </summary>
        View ActiveView { get; set; }
    }

    /// <summary>
    /// Extended server interface reached through GetViewServer3. It adds lookup by index or name,
    /// removal, a primary-view check and the legacy-mode pair.
    /// </summary>
    [ComImport()]
    [Guid("1E1E69BF-079F-4828-AC08-B05980159EAB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IViewServer3
    {
        /// <summary>
        /// Index lookup returns the same View type as GetViewByName, so both lookups lead to
        /// objects used the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        View GetView([In] int index);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        View GetViewByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Both results come back through out parameters: the server supplies Name along with the
        /// new View, so the caller learns the name only after the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        void CreateView(
            [Out] [MarshalAs(UnmanagedType.BStr)] out string Name, [Out] [MarshalAs(UnmanagedType.Interface)] out View View);
        /// <summary>
        /// Removes by name; IsPrimaryView takes the same kind of name string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        void RemoveView([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        bool IsPrimaryView([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// DispIds 9 and 10 here, 2 and 3 on IBeam3, and 1 and 2 on IView3: each interface numbers
        /// its own members independently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        void EnterLegacyMode(int ProcessId);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        void ExitLegacyMode(int ProcessId);
    }

    /// <summary>
    /// Source interface with three events, each carrying one view name as a BSTR.
    /// </summary>
    [ComImport()]
    [Guid("68427360-3F75-4250-B750-A4E1713655E2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IViewServer3Events
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnActiveViewNameChanged(
            [In] [MarshalAs(UnmanagedType.BStr)] string ActiveViewName);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void OnNewViewCreated(
            [In] [MarshalAs(UnmanagedType.BStr)] string newViewName);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void OnViewRemoved(
            [In] [MarshalAs(UnmanagedType.BStr)] string newViewName);
    }
    /// <summary>
    /// Each of the three delegates mirrors one event method of IViewServer3Events and keeps its
    /// parameter name.
    /// </summary>
    [ComVisible(false)]
    public delegate void IViewServer3Events_OnActiveViewNameChangedEventHandler(
        [In] [MarshalAs(UnmanagedType.BStr)] string ActiveViewName);
    [ComVisible(false)]
    public delegate void IViewServer3Events_OnNewViewCreatedEventHandler(
        [In] [MarshalAs(UnmanagedType.BStr)] string newViewName);
    [ComVisible(false)]
    public delegate void IViewServer3Events_OnViewRemovedEventHandler(
        [In] [MarshalAs(UnmanagedType.BStr)] string newViewName);

    /// <summary>
    /// Dual interface whose single method returns a BSTR, converted to a managed string.
    /// </summary>
    [ComImport()]
    [Guid("9F1CCA32-844D-4257-936B-30F831BD6CF0")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IViewServer3Test
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DumpEvents();
    }

    /// <summary>
    /// Event source for view creation and active-view change, each carrying the view name as a
    /// BSTR.
    /// </summary>
    [ComImport()]
    [Guid("F890C813-34EB-480B-AF69-7DC75B55A995")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IViewServerEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnViewCreated([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void OnActiveViewChanged(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
    /// <summary>
    /// Handler shapes for the two IViewServerEvents methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void IViewServerEvents_OnViewCreatedEventHandler(
        [In] [MarshalAs(UnmanagedType.BStr)] string Name);
    [ComVisible(false)]
    public delegate void IViewServerEvents_OnActiveViewChangedEventHandler(
        [In] [MarshalAs(UnmanagedType.BStr)] string Name);

    /// <summary>
    /// IUnknown-only interface with no IDispatch and no DispIds. Every call goes by the vtable slot
    /// directly after the three IUnknown methods, so the declaration order of the three members has
    /// to match the native layout exactly.
    /// </summary>
    [ComImport()]
    [Guid("0578E6DD-779A-4215-B75C-45B6B461CC36")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IViewServerInternal
    {
        /// <summary>
        /// All three methods return void, so a failing HRESULT, surfacing as an exception, is the
        /// only result they report.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void WaitUntilFullyStarted();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Initialize();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Uninitialize();
    }

    /// <summary>
    /// String-keyed view collection; IViewServer.Views returns this type.
    /// </summary>
    [ComImport()]
    [Guid("9FBB0A90-79D7-4C5E-8EE0-75196EF3F520")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IViews : System.Collections.IEnumerable
    {
        /// <summary>
        /// Remove is DispId 3 and Count is DispId 4; both use the same name strings as the indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Remove([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        int Count();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 indexer by name, returning View, the same type that CreateView and ActiveView
        /// use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        View this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] { [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
