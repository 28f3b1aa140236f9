/*
 * Declares the COM interop definitions for an energy filter and its parts: slit, shutter, prism,
 * high tension, static energy shift, thermal safety, magnification collection and zero-loss-peak
 * calibration. Control goes from managed callers through IUnknown, IDispatch or dual interfaces
 * into the COM object. On calls not marked PreserveSig, a failing HRESULT is raised as a managed
 * exception. Notifications flow the other way: the COM object calls the event interface methods,
 * and the matching ComVisible(false) delegates give managed handlers the same arguments. The two
 * ComImport classes list the interfaces they implement and name their event source through
 * ComSourceInterfaces.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace IOM
{
	/// <summary>
	/// Hidden from type library browsers. Every value is written out, so reordering or inserting
	/// members leaves the numbers 0 to 13 unchanged.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum _EnergyFilterEventIds
	{
		dispid_IEnergyFilterEvents_IsAvailableChanged = 0,
		dispid_IEnergyFilterEvents_ModeChanged = 1,
		dispid_IEnergyFilterEvents_ApertureChanged = 2,
		dispid_IEnergyFilterEvents_DispersionChanged = 3,
		dispid_IEnergyFilterEvents_ActiveDriftTubeSettingChanged = 4,
		dispid_IEnergyFilterEvents_SupportedDispersionsChanged = 5,
		dispid_IEnergyFilterEvents_IlluminateDetectorUniformlyChanged = 6,
		dispid_IEnergyFilterEvents_SupportsIlluminateDetectorUniformlyChanged = 7,
		dispid_IEnergyFilterEvents_PrismEnergyShiftChanged = 8,
		dispid_IEnergyFilterEvents_HighTensionEnergyShiftChanged = 9,
		dispid_IEnergyFilterEvents_SupportedMagnificationsChanged = 10,
		dispid_IEnergyFilterEvents_MagnificationChanged = 11,
		dispid_IEnergyFilterEvents_HighTensionEnergyShiftIsAvailableChanged = 12,
		dispid_IEnergyFilterEvents_HighTensionEnergyShiftSettled = 13,
	}

	/// <summary>
	/// Holds a single id of 0. Its name and value line up with the one ValueChanged event of the
	/// calibration event set.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum _EnergyFilterZeroLossPeakCalibrationEventIds
	{
		dispid_IEnergyFilterZeroLossPeakCalibrationEvents_ValueChanged = 0,
	}
	
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum _EnergyFilterDriftTubeSettingEventIds
	{
		/// <summary>
		/// Equals the DispId(0) given to ValueChanged on _IEnergyFilterDriftTubeSettingEvents, so
		/// that event is reached with id 0.
		/// </summary>
		dispid_IEnergyFilterDriftTubeSettingEvents_ValueChanged = 0,
	}
	
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum _EnergyFilterSlitEventIds
	{
		/// <summary>
		/// The values 0 to 3 follow the same order as the four methods of IEnergyFilterSlitEvents3:
		/// insertion, width, center, availability.
		/// </summary>
		dispid_IEnergyFilterSlitEvents_InsertionStateChanged = 0,
		dispid_IEnergyFilterSlitEvents_WidthChanged = 1,
		dispid_IEnergyFilterSlitEvents_CenterChanged = 2,
		dispid_IEnergyFilterSlitEvents_AvailabilityChanged = 3,
	}


	// Summary:
	//     Raised when a property changes value
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("F0CD03DC-E0A7-48E9-A114-2B8A49D4CC54")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("ValueChanged")]
	public interface _IEnergyFilterDriftTubeSettingEvents
	{
		// Summary:
		//     Raised when a property changes value
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(0)]
		void ValueChanged([In] double Value);
	}
	
	/// <summary>
	/// Declared InterfaceIsIUnknown, so calls go through the vtable in declaration order. Moving or
	/// inserting a member shifts every later slot and makes the COM object run a different method.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("CA2A81E3-C918-4DD8-AEA4-598390E03B08")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilterSlit2
	{
		// Summary:
		//     Gets if the slit is inserted
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsInserted();
		
		// Summary:
		//     Insert the Slit
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Insert();
		
		// Summary:
		//     Retract the Slit
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Retract();
		
		// Summary:
		//     Returns the range of Slit Widths.
		[DispId(1610678275)]
		Rendario.Common.gen.RangeFloat WidthRange {
			// The returned COM interface pointer is wrapped as a RangeFloat. Without PreserveSig,
			// a failing HRESULT from this getter surfaces as an exception.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		// Summary:
		//     Returns the range of the Slit Center.
		[DispId(1610678278)]
		Rendario.Common.gen.RangeFloat CenterRange {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	
	/// <summary>
	/// Adds IsAvailable and exposes width and center as get/set method pairs instead of range
	/// properties. As a vtable interface, its eight methods must keep this order.
	/// </summary>
	[ComImport]
	[Guid("9985B641-0177-436C-855B-D59DF570AF14")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	public interface IEnergyFilterSlit4
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAvailable();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsInserted();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Insert();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Retract();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetWidth();
		
		/// <summary>
		/// The width is passed by value as a double. Any range check or rejection happens in the
		/// COM object and comes back as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetWidth([In] double Width);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetCenter();
		
		/// <summary>
		/// Same calling rules as SetWidth: the value goes in as a double, and a failing HRESULT
		/// becomes an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetCenter([In] double Center);
	}
	
	/// <summary>
	/// Event sink laid out by vtable. Each method has PreserveSig, so its signature is used as-is
	/// and no HRESULT is turned into an exception.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("F2AB9791-1064-48C3-B736-29AD0A3E0C5F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilterSlitEvents2
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void InsertionStateChanged([In] bool IsInserted);
		
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void WidthChanged([In] double Width);
		
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void CenterChanged([In] double Center);
	}
	
	/// <summary>
	/// ComVisible(false) keeps the delegate out of COM exports. Its parameter list copies
	/// CenterChanged on IEnergyFilterSlitEvents2, so a handler receives the same center value.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents2_CenterChangedEventHandler([In] double Center);
	
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents2_InsertionStateChangedEventHandler([In] bool IsInserted);
	
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents2_WidthChangedEventHandler([In] double Width);
	
	/// <summary>
	/// Keeps the three Events2 methods in the same slots and appends AvailabilityChanged as a
	/// fourth. A sink written for this layout must implement all four in this order.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("E947966F-32DA-480E-8271-13A6C71B6C7E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilterSlitEvents3
	{
		// Summary:
		//     Raised when the slit gets inserted or retracted
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void InsertionStateChanged([In] bool IsInserted);
		
		// Summary:
		//     Raised when the slit width setting changes.
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void WidthChanged([In] double Width);
		
		// Summary:
		//     Raised when the slit center setting changes.
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void CenterChanged([In] double Center);
		
		// Summary:
		//     Raised when the slit availability changes.
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void AvailabilityChanged([In] bool IsAvailable);
	}
	
	/// <summary>
	/// This delegate and the three after it mirror the four IEnergyFilterSlitEvents3 methods
	/// one-to-one, parameter for parameter.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents3_AvailabilityChangedEventHandler([In] bool IsAvailable);
	
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents3_CenterChangedEventHandler([In] double Center);
	
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents3_InsertionStateChangedEventHandler([In] bool IsInserted);
	
	[ComVisible(false)]
	public delegate void IEnergyFilterSlitEvents3_WidthChangedEventHandler([In] double Width);
	
	/// <summary>
	/// Vtable event sink with one slot. PreserveSig means the call carries the new calibration
	/// value and nothing is thrown back.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("62C416EE-DDF0-45C1-917B-F8497C16539F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilterZeroLossPeakCalibrationEvents2
	{
		// Summary:
		//     Raised when the calibration changes.
		//
		// Parameters:
		//   Value:
		//     The new calibration value
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ValueChanged([In] double Value);
	}
	
	/// <summary>
	/// Carries the same double as ValueChanged above, so a managed handler sees the new calibration
	/// value unchanged.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEnergyFilterZeroLossPeakCalibrationEvents2_ValueChangedEventHandler([In] double Value);
	
	/// <summary>
	/// Members have no explicit values, so Imaging is 0 and Spectroscopy is 1. Inserting a member
	/// before Spectroscopy would change its number.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum _EnergyFilterMode
	{
		
		EnergyFilterMode_Imaging,
		EnergyFilterMode_Spectroscopy,
	}
	
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("816705A1-8BD6-40B2-9D87-07E327050E8C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyShift
	{
		/// <summary>
		/// Returns the shift as a plain double. A failing HRESULT becomes an exception instead of a
		/// sentinel value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		double TotalEnergyShift();
	}
	
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("A7ACA73C-001B-41FF-8758-202D71216953")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IHighTension
	{
		/// <summary>
		/// Takes the requested high tension energy shift as a double. As a vtable interface, these
		/// two methods must stay in this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetHighTensionEnergyShift([In] double HighTensionEnergyShift);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitForHighTensionEnergyShift();
	}
	
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("B1344DA5-6378-4B77-A89A-402F6A3251BA")]
	public interface IHighTensionEvents
	{
		/// <summary>
		/// The three sink slots carry the shift value, availability and settled shift. The matching
		/// delegates below take the same parameter types.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void HighTensionEnergyShiftChanged([In] double Value);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void HighTensionEnergyShiftIsAvailableChanged([In] bool IsAvailable);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void HighTensionEnergyShiftSettled([In] double energyShift);
	}
	
	/// <summary>
	/// This delegate and the two after it match the three IHighTensionEvents methods, so handlers
	/// get the same double or bool.
	/// </summary>
	[ComVisible(false)]
	public delegate void IHighTensionEvents_HighTensionEnergyShiftChangedEventHandler([In] double Value);
	
	[ComVisible(false)]
	public delegate void IHighTensionEvents_HighTensionEnergyShiftIsAvailableChangedEventHandler([In] bool IsAvailable);
	
	[ComVisible(false)]
	public delegate void IHighTensionEvents_HighTensionEnergyShiftSettledEventHandler([In] double energyShift);
	
	/// <summary>
	/// Vtable sink with one PreserveSig slot. It is the event source that PrismClass names in
	/// ComSourceInterfaces.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("85642824-3047-4EE9-B679-E46EC5A34E8E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPrismEvents
	{
		// Summary:
		//     Raised when the prism changes its Energy Shift.
		//
		// Parameters:
		//   Value:
		//     The actual prism Energy Shift
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void PrismEnergyShiftChanged([In] double Value);
	}
	
	/// <summary>
	/// Matches PrismEnergyShiftChanged, so a handler receives the actual prism energy shift as a
	/// double.
	/// </summary>
	[ComVisible(false)]
	public delegate void IPrismEvents_PrismEnergyShiftChangedEventHandler([In] double Value);
	
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("C1135FEE-8640-42FE-9512-C57E27A33998")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	public interface IStaticEnergyShift
	{
		/// <summary>
		/// The parameter keeps its interop name pEmin. Only the position of this method in the
		/// vtable matters to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartSetStaticEnergyShift([In] double pEmin);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WaitForStaticEnergyShiftSettled();
	}
	
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("709599FB-E939-4846-8E58-5793C1B41F10")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStaticEnergyShiftEvents
	{
		/// <summary>
		/// The range arrives as a COM interface pointer marshaled to RangeFloat, so a handler gets
		/// a wrapped object rather than two numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void StaticEnergyShiftRangeChanged([In, MarshalAs(UnmanagedType.Interface)] Rendario.Common.gen.RangeFloat ppIStaticEnergyShiftRange);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void StaticEnergyShiftChanged([In] double Value);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void StaticEnergyShiftSettled([In] double Value);
	}
	
	[ComVisible(false)]
	public delegate void IStaticEnergyShiftEvents_StaticEnergyShiftChangedEventHandler([In] double Value);
	
	/// <summary>
	/// The MarshalAs(Interface) attribute is repeated here so the delegate's parameter matches the
	/// sink method it mirrors.
	/// </summary>
	[ComVisible(false)]
	public delegate void IStaticEnergyShiftEvents_StaticEnergyShiftRangeChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Rendario.Common.gen.RangeFloat ppIStaticEnergyShiftRange);
	
	[ComVisible(false)]
	public delegate void IStaticEnergyShiftEvents_StaticEnergyShiftSettledEventHandler([In] double Value);
	
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("35B26BE1-2B38-4E2F-A00F-EFFD66DE8BE9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IThermalSafety
	{
		/// <summary>
		/// Two vtable methods with no arguments. A failing HRESULT from either becomes an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnterThermalSafety();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExitThermalSafety();
	}
	
	/// <summary>
	/// ClassInterface(None) generates no class interface, so callers reach members through the
	/// listed interfaces. The ComSourceInterfaces string names IPrismEvents and ends with two null
	/// characters, the list terminator that attribute expects. Handlers added through
	/// IPrismEvents_Event can then be hooked to the object's events.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7A384BBE-36F3-4501-A294-53CE3B5409EA")]
	[ComSourceInterfaces("IOM.IPrismEvents\0\0")]
	public class PrismClass : IPrism, Prism, IPrismEvents_Event
	{
		
		/// <summary>
		/// Declared virtual extern with InternalCall, so the runtime supplies the body and forwards
		/// the call to the wrapped COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsCalibrated();
	}
	
	/// <summary>
	/// Same pattern as PrismClass, with IStaticEnergyShiftEvents named as the single event source
	/// interface.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3474E11F-3D3B-4352-A04A-3001A1DDA2CC")]
	[ComSourceInterfaces("IOM.IStaticEnergyShiftEvents\0\0")]
	public class StaticEnergyShiftClass : IStaticEnergyShift, StaticEnergyShift, IStaticEnergyShiftEvents_Event
	{
		
		/// <summary>
		/// Both extern methods repeat the IStaticEnergyShift signatures, so calls on the class and
		/// on the interface reach the same COM methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartSetStaticEnergyShift([In] double pEmin);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WaitForStaticEnergyShiftSettled();
	}
	
	[ComImport]
	[Guid("C45FD280-1A16-41D7-BC23-29914AF397CD")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilterMagnificationCollection2
	{
		
		/// <summary>
		/// EnumeratorToEnumVariantMarshaler wraps the native enumerator as an IEnumerator, and the
		/// items it yields are typed object. A public GetEnumerator also lets foreach walk the
		/// collection by pattern, even though the interface does not extend IEnumerable.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// DispId(0) makes the indexer the default member. Unlike the enumerator, it returns items
		/// already typed as IEnergyFilterMagnification2.
		/// </summary>
		[DispId(0)]
		IEnergyFilterMagnification2 this[int index] {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// Count is read through the vtable on each access; nothing here caches it.
		/// </summary>
		[DispId(1)]
		int Count {
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("489A561D-044C-472C-B9CE-5D526C316316")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnergyFilterShuttering
	{
		/// <summary>
		/// Open and Close take no arguments and return nothing. Their effect is reported back
		/// through IEnergyFilterShutteringEvents.StateChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Open();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Close();
	}
	
	[ComImport]
	[Guid("3102C391-73F0-4E95-A147-84C8F1611D8C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IEnergyFilterShutteringEvents
	{
		/// <summary>
		/// ComAliasName records the type library name of the enum parameter. The value itself
		/// arrives as an EnergyFilterShutterState.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void StateChanged([In, ComAliasName("IOM.EnergyFilterShutterState")] EnergyFilterShutterState State);
	}
	
	/// <summary>
	/// Matches StateChanged, including the alias attribute, so handlers receive the same shutter
	/// state value.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEnergyFilterShutteringEvents_StateChangedEventHandler([In, ComAliasName("IOM.EnergyFilterShutterState")] EnergyFilterShutterState State);
	
	/// <summary>
	/// Has no InterfaceType attribute, so it defaults to dual: early-bound callers use the vtable
	/// order, and late-bound callers use the fixed DispIds. Changing either breaks the matching
	/// kind of caller.
	/// </summary>
	[ComImport]
	[Guid("5906E0D1-1636-4171-9A8F-4C3EC1A1EA61")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IEnergyFilterSlit
	{
		
		// Summary:
		//     Gets if the Slit is inserted
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		bool IsInserted();
		
		// Summary:
		//     Inserts the Slit
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void Insert();
		
		// Summary:
		//     Retracts the Slit
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void Retract();
		
		// Summary:
		//     Gets if the Slit is available for operation.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743817)]
		bool IsAvailable();
	}
}
