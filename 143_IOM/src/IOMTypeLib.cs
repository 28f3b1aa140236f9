/*
 * Declares managed views of COM interfaces so .NET code can call into an energy filter component
 * and receive its change notifications. Each interface is imported rather than implemented here.
 * The runtime builds wrappers whose calls go through the COM object's vtable or IDispatch, and the
 * declaration order of members fixes their slots. The dispersion item and each collection appear
 * in two forms: a dual interface that can be called through IDispatch, and an IUnknown-only "2"
 * form. The event interfaces pass the "2" forms, and each event method has a delegate with the
 * same parameters, declared at the end.
 */
namespace IOM
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// InterfaceIsIUnknown makes binding vtable-only, so Type, Name and Diameter are reached by
    /// slot order; inserting or reordering members here would make every later call land in the
    /// wrong slot. FOleAutomation restricts the signatures to automation types, which lets the
    /// standard type library marshaler carry calls across apartments.
    /// </summary>
    [Guid("26FA76C4-D145-4381-9BC1-6A4581756E45"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnergyFilterAperture2
    {
        /// <summary>
        /// Returned as a Guid rather than a string, so two results compare by value with ==.
        /// </summary>
        [DispId(0x60010000)]
        Guid Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010000)] get; }
        /// <summary>
        /// The BStr marshaling sits on both the property and its getter's return; the getter's
        /// return attribute is what converts the returned BSTR into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60010001)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010001)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Diameter is passed through as a plain double with no conversion on this side, so the
        /// caller receives whatever unit the component reports.
        /// </summary>
        [DispId(0x60010002)]
        double Diameter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010002)] get; }
    }

    /// <summary>
    /// There is no InterfaceType attribute, so the default dual binding applies: early-bound
    /// callers use the vtable and late-bound callers go through IDispatch with the DispIds below.
    /// FNonExtensible tells IDispatch clients that no members exist beyond these.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), Guid("7C642F82-AB3A-4215-A847-9EFD19425D1B"), ComImport]
    public interface IEnergyFilterApertureCollection : IEnumerable
    {
        /// <summary>
        /// Redeclared with new so that the enumerator has its own slot in this interface's layout,
        /// because imported interfaces do not lay out inherited IEnumerable members. DispId -4 is
        /// the standard new-enum identifier. The custom marshaler wraps the IEnumVARIANT returned
        /// by the component as an IEnumerator, so foreach works over the collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound clients can write
        /// collection(index) without naming it. Each item arrives as a COM interface pointer, which
        /// the runtime wraps.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        IEnergyFilterAperture this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }

    /// <summary>
    /// IUnknown-only counterpart of the dual aperture list. It does not derive from IEnumerable,
    /// yet foreach still compiles because C# accepts any public GetEnumerator that returns
    /// IEnumerator. Its indexer yields IEnergyFilterAperture2, which is the type that
    /// ApertureChanged also passes.
    /// </summary>
    [ComImport, Guid("64FCDC8F-688D-492A-91F8-7073486D82A7"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnergyFilterApertureCollection2
    {
        /// <summary>
        /// Without a DispId, this method is reached purely through the first slot after IUnknown's
        /// methods. The same marshaler as in the dual form turns the returned enumerator object
        /// into an IEnumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Keep GetEnumerator, this indexer and Count in this order, because the vtable slots
        /// follow declaration order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        IEnergyFilterAperture2 this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }

    /// <summary>
    /// Dual dispersion item. Its DispIds differ from those of IEnergyFilterDispersion2, so code
    /// that caches dispatch identifiers for one form must not reuse them for the other, even though
    /// the members match by name and type.
    /// </summary>
    [Guid("8FE6D560-D561-4288-8EF2-1A73CBC29227"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IEnergyFilterDispersion
    {
        /// <summary>
        /// Here the BStr attribute appears only on the getter's return, which is where return
        /// marshaling is decided.
        /// </summary>
        [DispId(0x60020000)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020000)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020001)]
        double Dispersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)] get; }
        [DispId(0x60020002)]
        bool SlitInFocus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)] get; }
    }

    /// <summary>
    /// Has the same three properties as the dual dispersion, reached only by vtable slot.
    /// DispersionChanged passes this form, and the "2" dispersion collection's indexer returns it.
    /// </summary>
    [Guid("D7D44964-9533-4CAF-B0E7-564686D4E176"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IEnergyFilterDispersion2
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60010000)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010000)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60010001)]
        double Dispersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010001)] get; }
        [DispId(0x60010002)]
        bool SlitInFocus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60010002)] get; }
    }

    /// <summary>
    /// Dual dispersion list with the same shape as the aperture list: the enumerator at the
    /// new-enum DispId, the default indexer at DispId 0 and Count at DispId 1.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), Guid("755CD632-68F2-4DE4-A126-733D00FD2AD6"), ComImport]
    public interface IEnergyFilterDispersionCollection : IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        IEnergyFilterDispersion this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }

    /// <summary>
    /// IUnknown-only dispersion list. SupportedDispersionsChanged delivers a whole instance of it,
    /// so a handler can read Count and the items straight from the event argument.
    /// </summary>
    [Guid("5380A168-5DAF-4F41-8950-D3DAF4A23C58"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnergyFilterDispersionCollection2
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IEnumerator GetEnumerator();
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnergyFilterDispersion2 this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }

    [ComImport, Guid("C879A675-75B8-4FD9-97CE-18C8BA3CDB79"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IEnergyFilterDriftTubeSettingCollection : IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EnergyFilterDriftTubeSetting this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }

    /// <summary>
    /// Vtable-only drift tube list. It returns EnergyFilterDriftTubeSetting2, the same type that
    /// ActiveDriftTubeSettingChanged passes.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BB01FBB9-045B-4565-8628-50DE0D2C4E44")]
    public interface IEnergyFilterDriftTubeSettingCollection2
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IEnumerator GetEnumerator();
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EnergyFilterDriftTubeSetting2 this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }

    /// <summary>
    /// Shaped as a callback: its single method takes the value as [In] and returns nothing, so the
    /// receiver sends no result back to the caller.
    /// </summary>
    [ComImport, Guid("1D84C060-8F34-48F9-A61A-2E336FF421C0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEnergyFilterDriftTubeSettingEvents2
    {
        /// <summary>
        /// PreserveSig with a void return means the native method returns nothing instead of an
        /// HRESULT, so there is no status code through which a failing handler could report back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void ValueChanged([In] double Value);
    }

    /// <summary>
    /// Fourteen notifications, each a void PreserveSig method taking one [In] argument. Because the
    /// interface is IUnknown-only, the order of these methods is the contract with the component.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("40F8DC10-3197-497D-96E3-EA53DEFD9470")]
    public interface IEnergyFilterEvents2
    {
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsAvailableChanged([In] bool IsAvailable);

        /// <summary>
        /// ComAliasName only records the type library name of the parameter type; it does not
        /// change how the value is marshaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void ModeChanged([ComAliasName("IOM.EnergyFilterMode"), In] EnergyFilterMode EnergyFilterMode);

        /// <summary>
        /// The aperture, dispersion, drift tube and magnification notifications pass an object as
        /// an interface pointer, so a handler reads its properties from the argument itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void ApertureChanged([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterAperture2 pIEnergyFilterAperture);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void DispersionChanged([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);

        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ActiveDriftTubeSettingChanged([In, MarshalAs(UnmanagedType.Interface)] EnergyFilterDriftTubeSetting2 pIEnergyFilterDriftTubeSetting);

        /// <summary>
        /// This method and SupportedMagnificationsChanged pass whole collections, which can be
        /// walked with foreach, or with Count and the indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SupportedDispersionsChanged([MarshalAs(UnmanagedType.Interface), In] IEnergyFilterDispersionCollection2 pIEnergyFilterDispersionCollection);

        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IlluminateDetectorUniformlyChanged([In] bool IlluminateDetectorUniformlyChanged);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SupportsIlluminateDetectorUniformlyChanged([In] bool SupportsIlluminateDetectorUniformly);

        /// <summary>
        /// PrismEnergyShiftChanged and HighTensionEnergyShiftChanged both pass a bare double, so
        /// the argument alone does not say which shift it belongs to; handle each one separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void PrismEnergyShiftChanged([In] double Value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void HighTensionEnergyShiftChanged([In] double Value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SupportedMagnificationsChanged([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterMagnificationCollection2 pICollection);

        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MagnificationChanged([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);

        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HighTensionEnergyShiftIsAvailableChanged([In] bool IsAvailable);

        /// <summary>
        /// Occupies the last slot; new notifications must go after it so that every existing method
        /// keeps its slot.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void HighTensionEnergyShiftSettled([In] double energyShift);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. Each one copies
    /// one callback method's parameters, including the [In] and interface marshaling, and is named
    /// after that method's interface and method.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEnergyFilterDriftTubeSettingEvents2_ValueChangedEventHandler([In] double Value);

    /// <summary>
    /// The fourteen IEnergyFilterEvents2 delegates follow in alphabetical order of method name, not
    /// in the slot order of the interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_ActiveDriftTubeSettingChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] EnergyFilterDriftTubeSetting2 pIEnergyFilterDriftTubeSetting);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_ApertureChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterAperture2 pIEnergyFilterAperture);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_DispersionChangedEventHandler([MarshalAs(UnmanagedType.Interface), In] IEnergyFilterDispersion2 pIEnergyFilterDispersion);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_HighTensionEnergyShiftChangedEventHandler([In] double Value);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_HighTensionEnergyShiftIsAvailableChangedEventHandler([In] bool IsAvailable);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_HighTensionEnergyShiftSettledEventHandler([In] double energyShift);

    /// <summary>
    /// The parameter keeps the name IlluminateDetectorUniformlyChanged from the matching method,
    /// even though it carries a bool value.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_IlluminateDetectorUniformlyChangedEventHandler([In] bool IlluminateDetectorUniformlyChanged);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_IsAvailableChangedEventHandler([In] bool IsAvailable);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_MagnificationChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);

    /// <summary>
    /// Carries the same ComAliasName as ModeChanged, so this delegate's signature matches that
    /// method exactly.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_ModeChangedEventHandler([In, ComAliasName("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_PrismEnergyShiftChangedEventHandler([In] double Value);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_SupportedDispersionsChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterDispersionCollection2 pIEnergyFilterDispersionCollection);

    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_SupportedMagnificationsChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterMagnificationCollection2 pICollection);

    /// <summary>
    /// Last of the fourteen; together with the drift tube delegate, every callback method declared
    /// above has exactly one matching delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEnergyFilterEvents2_SupportsIlluminateDetectorUniformlyChangedEventHandler([In] bool SupportsIlluminateDetectorUniformly);
}
