/*
 * Declares managed wrappers for COM types of an energy filter library so .NET code can call them
 * through COM interop. The ComImport classes have extern InternalCall methods that the runtime
 * routes to the underlying COM object. The interfaces describe the vtable and dispatch layouts
 * that object exposes, and versions 2 to 4 of the filter interface each carry their own GUID and
 * member order. Settings change through paired Start and Wait calls, state is read through
 * properties, and notifications come back on source event interfaces. None of these types holds
 * managed state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IOM
{
	// EnergyFilterSlit Class
	[ComImport()]
	[ComSourceInterfaces("IOM._IEnergyFilterSlitEvents\0\0")]
	[Guid("AA8A1F66-6EC0-403E-887E-480F1DEE18A3")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EnergyFilterSlitClass : IEnergyFilterSlit, EnergyFilterSlit, _IEnergyFilterSlitEvents_Event
	{
		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020000)]
		public virtual extern bool IsInserted();
		/// <summary>
		/// These extern members have no managed body, and the runtime forwards each call to the
		/// wrapped COM object. PreserveSig is not set, so a failing HRESULT from the server
		/// surfaces as a .NET exception rather than a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020001)]
		public virtual extern void Insert();
		/// <summary>
		/// Insert and Retract return nothing, so the caller reads the resulting position back
		/// through IsInserted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020002)]
		public virtual extern void Retract();
		/// <summary>
		/// The DispId must match the id the COM type library gives this member, because late-bound
		/// IDispatch callers find the member by that id and not by its name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020009)]
		public virtual extern bool IsAvailable();
	}
	/// <summary>
	/// The members have no explicit values, so they take 0, 1, 2 and 3 in declaration order.
	/// Reordering or inserting a member would shift every later number away from the value the COM
	/// side sends for that event.
	/// </summary>
	public enum EnergyFilterSlitEventIds
	{
		dispid_IEnergyFilterSlitEvents_InsertionStateChanged,
		dispid_IEnergyFilterSlitEvents_WidthChanged,
		dispid_IEnergyFilterSlitEvents_CenterChanged,
		dispid_IEnergyFilterSlitEvents_AvailabilityChanged
	}
	/// <summary>
	/// The only member takes the value 0.
	/// </summary>
	public enum EnergyFilterZeroLossPeakCalibrationEventIds
	{
		dispid_IEnergyFilterZeroLossPeakCalibrationEvents_ValueChanged
	}
	/// <summary>
	/// Idle is 0 and Normalizing is 1, by declaration order. IEnergyFilter4.OpticsState returns
	/// this type through its ComAliasName mapping.
	/// </summary>
	public enum FilterOpticsState
	{
		// Fields

		FilterOpticsState_Idle,
		FilterOpticsState_Normalizing
	}
	// HighTension Class
	[ComImport()]
	[Guid("A78AD3AB-67BC-42EF-A9A0-505948F9E7D2")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("IOM.IHighTensionEvents\0\0")]
	public class HighTensionClass : IHighTension, HighTension, IHighTensionEvents_Event
	{
		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartSetHighTensionEnergyShift([In] double HighTensionEnergyShift);
		/// <summary>
		/// The setter takes the target shift, and this partner takes no argument. The pair is meant
		/// to be called as start first, then wait.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WaitForHighTensionEnergyShift();
	}

	// Interfaces

	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("A583BE46-43D8-42AE-BBC5-F8DB24927A0B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEFOperationalStatus
	{
		// Properties

		[DispId(0x60010000)]
		EFOperationalStatusInfo OperationalInfo
		{
			// The getter returns the status struct by value across the vtable call, with default
			// marshaling for that type.
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	/// <summary>
	/// An IUnknown-based sink interface, so the event source calls it by vtable slot. PreserveSig
	/// keeps the native signature exactly as written, with no HRESULT translation on the call.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("A7D96F1B-1E40-4973-BD9B-8AC8F02102CE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEFOperationalStatusEvents
	{
		// Methods

		[PreserveSig()]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OperationalStatusChanged([In] EFOperationalStatusInfo statusInfo);
	}
	/// <summary>
	/// ComVisible(false) keeps this delegate out of COM exports. Its parameter list mirrors
	/// OperationalStatusChanged, so a handler receives the same status value the sink is given.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEFOperationalStatusEvents_OperationalStatusChangedEventHandler([In] EFOperationalStatusInfo statusInfo);
	/// <summary>
	/// No InterfaceType attribute is present, so the runtime treats this interface as dual. Calls
	/// can go through its vtable in declared order or through IDispatch by the DispIds shown.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("2681EB8A-BCCF-41BE-A04E-8B4EE075CD1D")]
	public interface IEnergyFilter
	{
		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020001)]
		bool IsAvailable();
		/// <summary>
		/// This is the only member after IsAvailable, so it occupies the second slot in the vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020020)]
		void WaitForHighTensionEnergyShiftSettled();
	}
	/// <summary>
	/// This interface is IUnknown-based, so every member is called by vtable slot in exactly the
	/// declared order, with properties and methods interleaved. Moving Name, IsAvailable or any
	/// property would make a call land on a different native function.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("BB5C137A-DDBF-4F64-B225-6D1BBACD1C3D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilter2
	{
		// Properties

		[DispId(0x60010000)]
		string Name
		{
			// The returned BSTR is copied into a managed string, and the marshaler frees the
			// native buffer.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAvailable();

		// Properties

		[DispId(0x60010002)]
		EnergyFilterMode[] SupportedModes
		{
			// The SAFEARRAY of VT_I4 elements is converted into a managed EnergyFilterMode array,
			// one entry for each 4-byte element.
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010003)]
		IEnergyFilterDispersionCollection2 SupportedDispersions
		{
			// Interface marshaling returns the collection as a runtime-callable wrapper around the
			// server's object.
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010004)]
		IEnergyFilterApertureCollection2 SupportedApertures
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010007)]
		IEnergyFilterAperture2 Aperture
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// The aperture is passed in only, as an interface pointer. The server gets a reference
			// to the same COM object the caller holds.
			[param: In, MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		[DispId(0x60010009)]
		IEnergyFilterSlit2 Slit
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// The capability flag is declared apart from the IlluminateDetectorUniformly value below.
		/// Reading it does not change that value.
		/// </summary>
		[DispId(0x6001000c)]
		bool SupportsIlluminateDetectorUniformly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x6001000d)]
		bool IlluminateDetectorUniformly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		[DispId(0x6001000f)]
		bool SupportsPrismEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// The range comes back as an interface wrapper from a separate library namespace, and the
		/// shift value itself is the next property.
		/// </summary>
		[DispId(0x60010010)]
		Rendario.Common.gen.RangeFloat PrismEnergyShiftRange
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x60010011)]
		double PrismEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// This getter is a separate slot from HighTensionEnergyShiftIsAvailable further down, and
		/// the two are read independently.
		/// </summary>
		[DispId(0x60010013)]
		bool SupportsHighTensionEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010014)]
		Rendario.Common.gen.RangeFloat HighTensionEnergyShiftRange
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x60010015)]
		double HighTensionEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		[DispId(0x60010017)]
		IEnergyFilterDriftTubeSettingCollection2 DriftTubeSettings
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010018)]
		EnergyFilterDriftTubeSetting2 ActiveDriftTubeSetting
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[param: In, MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// This property is read-only, with no setter slot, unlike the prism and high tension
		/// shifts above.
		/// </summary>
		[DispId(0x6001001a)]
		double TotalEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x6001001b)]
		EnergyFilterZeroLossPeakCalibration2 ZeroLossPeakCalibration
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x6001001c)]
		IEnergyFilterMagnificationCollection2 SupportedMagnifications
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x6001001f)]
		bool HighTensionEnergyShiftIsAvailable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitForHighTensionEnergyShiftSettled();
	}
	/// <summary>
	/// This version exposes only methods. Each setting is a Start call that takes the target and a
	/// Wait partner that takes none, and the two are declared back to back.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("834C8112-DA36-4A94-8D1E-2B87487AF2D6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilter3
	{
		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAvailable();
		/// <summary>
		/// ComAliasName records the type library alias for the enum parameter, while the value
		/// itself crosses as the enum.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetMode([In, ComAliasName("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitSetMode();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetDispersion([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitSetDispersion();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetMagnification([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitSetMagnification();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitForHighTensionEnergyShiftSettled();
	}
	/// <summary>
	/// IUnknown-based again, with its own vtable order. OpticsState, Mode, Dispersion and
	/// Magnification are inserted among the members shared with IEnergyFilter2, so slot positions
	/// and DispIds differ from that version and cannot be shared.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	[Guid("1C258E25-8F5F-49C8-A2B6-474A39521887")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilter4
	{
		// Properties

		[DispId(0x60010000)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAvailable();

		// Properties

		[DispId(0x60010002)]
		[ComAliasName("IOM.FilterOpticsState")]
		FilterOpticsState OpticsState
		{
			// The return alias maps the enum to the type library's FilterOpticsState name.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("IOM.FilterOpticsState")]
			get;
		}
		[DispId(0x60010003)]
		EnergyFilterMode[] SupportedModes
		{
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010004)]
		IEnergyFilterDispersionCollection2 SupportedDispersions
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010005)]
		IEnergyFilterApertureCollection2 SupportedApertures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x60010006)]
		[ComAliasName("IOM.EnergyFilterMode")]
		EnergyFilterMode Mode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("IOM.EnergyFilterMode")]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetMode([In, ComAliasName("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitSetMode();

		// Properties

		[DispId(0x60010009)]
		IEnergyFilterAperture2 Aperture
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// Splitting In and MarshalAs into two param attributes has the same effect as listing
			// them together.
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		/// <summary>
		/// Unlike IEnergyFilter2.Slit, this property comes back as a raw IUnknown in an object. A
		/// caller must cast it to the slit interface it needs, and the cast queries the COM object
		/// for that interface.
		/// </summary>
		[DispId(0x6001000b)]
		object Slit
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Read-only. The dispersion is changed through StartSetDispersion and WaitSetDispersion
		/// below.
		/// </summary>
		[DispId(0x6001000c)]
		IEnergyFilterDispersion2 Dispersion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetDispersion([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitSetDispersion();

		// Properties

		[DispId(0x6001000f)]
		bool SupportsIlluminateDetectorUniformly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010010)]
		bool IlluminateDetectorUniformly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		[DispId(0x60010012)]
		bool SupportsPrismEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010013)]
		Rendario.Common.gen.RangeFloat PrismEnergyShiftRange
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x60010014)]
		double PrismEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		[DispId(0x60010016)]
		bool SupportsHighTensionEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010017)]
		Rendario.Common.gen.RangeFloat HighTensionEnergyShiftRange
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60010018)]
		double HighTensionEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		[DispId(0x6001001a)]
		IEnergyFilterDriftTubeSettingCollection2 DriftTubeSettings
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x6001001b)]
		EnergyFilterDriftTubeSetting2 ActiveDriftTubeSetting
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		[DispId(0x6001001d)]
		double TotalEnergyShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x6001001e)]
		EnergyFilterZeroLossPeakCalibration2 ZeroLossPeakCalibration
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(0x6001001f)]
		IEnergyFilterMagnificationCollection2 SupportedMagnifications
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Read-only. The magnification is changed through StartSetMagnification and
		/// WaitSetMagnification.
		/// </summary>
		[DispId(0x60010020)]
		IEnergyFilterMagnification2 Magnification
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetMagnification([In, MarshalAs(UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitSetMagnification();

		// Properties

		[DispId(0x60010023)]
		bool HighTensionEnergyShiftIsAvailable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		// Methods

		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitForHighTensionEnergyShiftSettled();
	}
	/// <summary>
	/// A dual interface with only read-only properties, each marked with its DispId for IDispatch
	/// callers.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("973CD92C-EC5C-4726-9D09-8036B8710148")]
	public interface IEnergyFilterAperture
	{
		// Properties

		[DispId(0x60020000)]
		Guid Type
		{
			// The accessor repeats the property's DispId, so the get call resolves to the same
			// dispatch id whether it is looked up through the property or through the accessor.
			[DispId(0x60020000)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(0x60020001)]
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0x60020001)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Diameter is returned as a plain double, with no unit conversion on the managed side.
		/// </summary>
		[DispId(0x60020002)]
		double Diameter
		{
			[DispId(0x60020002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
