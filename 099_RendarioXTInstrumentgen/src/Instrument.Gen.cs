/*
 * Declares the managed COM interop surface for vacuum-related instrument objects. It has dual
 * interfaces that set and query states, IDispatch event interfaces through which the component
 * reports changes, IUnknown interfaces for device and gauge readings, and a delegate for every
 * event method with the same parameters. No member has a body: the runtime forwards each call to
 * the COM object and marshals the arguments both ways. State collections offer enumeration, an
 * indexer, Count and lookups between names and states. GUIDs and DispIds, and for IUnknown and
 * dual interfaces the member order too, are the binary contract and must match the COM
 * definitions.
 */
namespace Rendario.XT.Instrument.gen
{
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Interface IVacuumCleanConnectFlushModeEvents
	/// 
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("11FF0D8A-AAF9-44A2-96F5-E330DA54338F"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumCleanConnectFlushModeEvents
	{
		/// <summary>
		/// The interface is dispatch-only, so the source calls each handler through
		/// IDispatch.Invoke by DispId, not by position. This method is declared first, but it must
		/// keep DispId 4 to receive the value notification.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
		void OnValueChanged([In] enVacuumCleanConnectFlushMode State);
		
		/// <summary>
		/// Carries the target mode under DispId 5, which is kept apart from DispId 4 so a sink can
		/// tell a new target from a new actual value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
		void OnTargetValueChanged([In] enVacuumCleanConnectFlushMode State);
		
		/// <summary>
		/// Takes no arguments. DispIds in this interface run from 1 to 9 but are declared out of
		/// that order, which does no harm because only the ids are used to dispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(9)]
		void OnFinished();
		
		/// <summary>
		/// The bool arrives in a VARIANT as a VARIANT_BOOL and is converted to a managed bool
		/// before the handler runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void OnControllableChanged([In] bool Value);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void OnAbortableChanged([In] bool Value);
		
		/// <summary>
		/// The allowed and disallowed notifications each carry one state, so a sink that tracks the
		/// allowed set must apply them one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
		void OnStateAllowedChanged([In] enVacuumCleanConnectFlushMode State);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
		void OnStateDisallowedChanged([In] enVacuumCleanConnectFlushMode State);
		
		/// <summary>
		/// UnmanagedType.Error marshals the int as an HRESULT-typed value, so the handler gets the
		/// raw code. A failure code with its high bit set shows up as a negative int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
		void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
		
		/// <summary>
		/// The leading underscore is part of the member name. Dispatch uses only DispId 1, and the
		/// int is passed on unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void _OnSynchronizedChanged([In] int Value);
	}
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnAbortableChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnAbortableChangedEventHandler([In] bool Value);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnControllableChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnControllableChangedEventHandler([In] bool Value);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnErrorEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnFinishedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnFinishedEventHandler();
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnStateAllowedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnStateAllowedChangedEventHandler([In] enVacuumCleanConnectFlushMode State);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnStateDisallowedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnStateDisallowedChangedEventHandler([In] enVacuumCleanConnectFlushMode State);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnTargetValueChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnTargetValueChangedEventHandler([In] enVacuumCleanConnectFlushMode State);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents_OnValueChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents_OnValueChangedEventHandler([In] enVacuumCleanConnectFlushMode State);
	
	/// <summary>
	/// Delegate IVacuumCleanConnectFlushModeEvents__OnSynchronizedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCleanConnectFlushModeEvents__OnSynchronizedChangedEventHandler([In] int Value);
	
	/// <summary>
	/// Interface IVacuumCleanConnectFlushModes
	/// 
	/// </summary>
	[ComImport, Guid("26A24C16-DB80-49CD-BC91-99D62521AE5F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumCleanConnectFlushModes : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the object's IEnumVARIANT in a
		/// managed IEnumerator, so foreach works. The new modifier hides IEnumerable.GetEnumerator
		/// so that this marshaled version is the one called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// DispId 0 is DISPID_VALUE, which makes the indexer the default member, so late-bound
		/// callers can index the collection directly. The valid index range is whatever the COM
		/// object accepts.
		/// </summary>
		[DispId(0)]
		enVacuumCleanConnectFlushMode this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
			get;
		}
		
		/// <summary>
		/// Read-only. Together with the indexer it allows a counted loop in place of the
		/// enumerator.
		/// </summary>
		[DispId(2)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			get;
		}
		
		/// <summary>
		/// The get_ prefix and SpecialName present this as a COM property that takes a parameter,
		/// which C# cannot declare directly. The name is passed as a BSTR. Without PreserveSig, any
		/// failing HRESULT from the object is thrown as a managed exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3), SpecialName]
		enVacuumCleanConnectFlushMode get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
		
		/// <summary>
		/// Returns a membership test for a single state, converted from the COM boolean. Callers
		/// can check a state with it before asking for its name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4), SpecialName]
		bool get_IsStateMember([In] enVacuumCleanConnectFlushMode State);
		
		/// <summary>
		/// The returned BSTR is copied into a managed string and then freed by the marshaler, so
		/// the caller owns no unmanaged memory.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5), SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_NameByState([In] enVacuumCleanConnectFlushMode State);
	}
	
	/// <summary>
	/// Interface IVacuumCompartmentEvents
	/// 
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0880FCC0-7F7A-4046-A9D6-C6FBCBDFD7E3"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumCompartmentEvents
	{
		/// <summary>
		/// The only event of this interface, at DispId 1. It carries the new compartment state as
		/// its enum value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void OnStateChanged([In] enVacuumCompartmentState State);
	}
	
	/// <summary>
	/// Delegate IVacuumCompartmentEvents_OnStateChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumCompartmentEvents_OnStateChangedEventHandler([In] enVacuumCompartmentState State);
	
	/// <summary>
	/// Interface IVacuumCompartmentsBase
	/// 
	/// </summary>
	[ComImport, Guid("D7DBF6F6-094F-4160-9A9F-77CC4E533B1B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumCompartmentsBase : System.Collections.IEnumerable
	{
		/// <summary>
		/// Only enumeration is declared, with no indexer or Count, so compartments can be reached
		/// only by iterating with foreach.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// Interface IVacuumDevice
	/// 
	/// </summary>
	[ComImport, Guid("A597CAB0-0904-49A3-87AD-86F1E16C80F6"), TypeLibType(TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IVacuumDevice
	{
		/// <summary>
		/// IUnknown-based, so calls go through the vtable slots after QueryInterface, AddRef and
		/// Release, in declaration order. GetDeviceName must stay first. Any failing HRESULT
		/// throws, and the name comes back as an out BSTR converted to a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDeviceName([Out, MarshalAs(UnmanagedType.BStr)] out string pbsName);

		/// <summary>
		/// The second vtable slot. Reordering these two methods would make each call the other's
		/// COM entry point.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDeviceType([Out, MarshalAs(UnmanagedType.BStr)] out string pbsType);
	}
	
	/// <summary>
	/// Interface IVacuumEBVRequestStateControl
	/// 
	/// </summary>
	[ComImport, Guid("51C61095-A55C-4BEF-AF54-1C92E385AFE8"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumEBVRequestStateControl
	{
		/// <summary>
		/// The compiler writes the ctSynchronous default into each C# call site, so callers that
		/// omit CallType always send ctSynchronous. The COM object decides how other call types
		/// behave.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void SetTargetValue([In] enVacuumEBVRequestType State, [In] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.ctSynchronous);
	}
	
	/// <summary>
	/// Interface IVacuumEBVRequestStateControlEvents
	/// 
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("988D5AE2-7360-4863-AE6E-308792B4A391"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumEBVRequestStateControlEvents
	{
		/// <summary>
		/// This sink mirrors the flush-mode events member for member, with each notification typed
		/// as enVacuumEBVRequestType. DispId 4 carries the actual value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
		void OnValueChanged([In] enVacuumEBVRequestType State);
		
		/// <summary>
		/// DispId 5 reports a change of target, for example after a SetTargetValue call on the
		/// control interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
		void OnTargetValueChanged([In] enVacuumEBVRequestType State);
		
		/// <summary>
		/// A parameterless notification at DispId 9.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(9)]
		void OnFinished();
		
		/// <summary>
		/// DispId 2, paired with the abortable flag at DispId 3. Each arrives as its own call
		/// carrying a single bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void OnControllableChanged([In] bool Value);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void OnAbortableChanged([In] bool Value);
		
		/// <summary>
		/// DispIds 6 and 7 report single-state changes to the allowed set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
		void OnStateAllowedChanged([In] enVacuumEBVRequestType State);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
		void OnStateDisallowedChanged([In] enVacuumEBVRequestType State);
		
		/// <summary>
		/// The error arrives as an HRESULT-typed int, as in the other event interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
		void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
		
		/// <summary>
		/// DispId 1, with an int passed unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void _OnSynchronizedChanged([In] int Value);
	}
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnAbortableChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnAbortableChangedEventHandler([In] bool Value);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnControllableChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnControllableChangedEventHandler([In] bool Value);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnErrorEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnFinishedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnFinishedEventHandler();
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnStateAllowedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnStateAllowedChangedEventHandler([In] enVacuumEBVRequestType State);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnStateDisallowedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnStateDisallowedChangedEventHandler([In] enVacuumEBVRequestType State);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnTargetValueChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnTargetValueChangedEventHandler([In] enVacuumEBVRequestType State);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents_OnValueChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents_OnValueChangedEventHandler([In] enVacuumEBVRequestType State);
	
	/// <summary>
	/// Delegate IVacuumEBVRequestStateControlEvents__OnSynchronizedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEBVRequestStateControlEvents__OnSynchronizedChangedEventHandler([In] int Value);
	
	/// <summary>
	/// Interface IVacuumEBVRequestStates
	/// 
	/// </summary>
	[ComImport, Guid("8AB948AE-D78F-4B72-98A0-05B7A1E01B96"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumEBVRequestStates : System.Collections.IEnumerable
	{
		/// <summary>
		/// The same DISPID_NEWENUM enumerator as the other state collections. Items come out as
		/// object values converted from VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// The default-member indexer returns a request type for an index.
		/// </summary>
		[DispId(0)]
		enVacuumEBVRequestType this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
			get;
		}
		
		[DispId(2)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			get;
		}
		
		/// <summary>
		/// Looks up a request type from its BSTR name. Failures throw, because the HRESULT is
		/// checked.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3), SpecialName]
		enVacuumEBVRequestType get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4), SpecialName]
		bool get_IsStateMember([In] enVacuumEBVRequestType State);
		
		/// <summary>
		/// The reverse lookup, with the marshaler freeing the returned BSTR after copying it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5), SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_NameByState([In] enVacuumEBVRequestType State);
	}
	
	/// <summary>
	/// Interface IVacuumEvents
	/// 
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("212670F6-F333-48DA-9A2A-F4FB4381819D"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumEvents
	{
		/// <summary>
		/// A single state-change event at DispId 1, typed with enVacuumState.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void OnStateChanged([In] enVacuumState State);
	}
	
	/// <summary>
	/// Delegate IVacuumEvents_OnStateChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumEvents_OnStateChangedEventHandler([In] enVacuumState State);
	
	/// <summary>
	/// Interface IVacuumGasType
	/// 
	/// </summary>
	[ComImport, Guid("68E693C9-182D-4F47-A458-8D4B86E62584"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumGasType
	{
		/// <summary>
		/// A dual interface, so this is reachable both by vtable slot and by DispId 1. CallType
		/// again defaults to ctSynchronous at the call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void SetTargetValue([In] enVacuumGasType State, [In] Rendario.XT.Common.gen.enCallType CallType = Rendario.XT.Common.gen.enCallType.ctSynchronous);
		/// <summary>
		/// These members carry no DispId. In the vtable, each getter takes the next slot after
		/// SetTargetValue in declaration order, so reordering these lines changes which COM method
		/// is called.
		/// </summary>
		enVacuumGasType TargetValue { get; }
		/// <summary>
		/// Read-only, and kept apart from TargetValue. The gas-type events report changes to the
		/// two separately.
		/// </summary>
		enVacuumGasType Value { get; }
		/// <summary>
		/// Read-only flag. Its changes are reported by OnControllableChanged in the gas-type
		/// events.
		/// </summary>
		bool IsControllable { get; }
		/// <summary>
		/// Returns the collection interface declared below, which supports enumeration, indexing
		/// and name lookups.
		/// </summary>
		IVacuumGasTypes AvailableStates { get; }
		/// <summary>
		/// Takes one state and returns a bool converted from the COM result. It is declared without
		/// SpecialName, so C# sees it as an ordinary method.
		/// </summary>
		bool get_IsStateAllowed([In] enVacuumGasType State);
	}
	
	/// <summary>
	/// Interface IVacuumGasTypeEvents
	/// 
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C8298AAC-A8E0-423B-A46E-82202593CCEB"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumGasTypeEvents
	{
		/// <summary>
		/// Gas-type notifications follow the same DispId layout as the other state-control sinks: 4
		/// for the value and 5 for the target.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
		void OnValueChanged([In] enVacuumGasType State);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
		void OnTargetValueChanged([In] enVacuumGasType State);
		
		/// <summary>
		/// DispId 9, with no payload.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(9)]
		void OnFinished();
		
		/// <summary>
		/// Controllability flag at DispId 2. The sink receives each change as a separate call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void OnControllableChanged([In] bool Value);
		
		/// <summary>
		/// Abortable flag at DispId 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
		void OnAbortableChanged([In] bool Value);
		
		/// <summary>
		/// Allowed-state additions and removals arrive as separate events at DispIds 6 and 7, each
		/// naming one gas type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
		void OnStateAllowedChanged([In] enVacuumGasType State);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
		void OnStateDisallowedChanged([In] enVacuumGasType State);
		
		/// <summary>
		/// A raw HRESULT-typed int at DispId 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
		void OnError([In, MarshalAs(UnmanagedType.Error)] int Error);
		
		/// <summary>
		/// DispId 1, with an int passed unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void _OnSynchronizedChanged([In] int Value);
	}
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnAbortableChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnAbortableChangedEventHandler([In] bool Value);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnControllableChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnControllableChangedEventHandler([In] bool Value);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnErrorEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnFinishedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnFinishedEventHandler();
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnStateAllowedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnStateAllowedChangedEventHandler([In] enVacuumGasType State);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnStateDisallowedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnStateDisallowedChangedEventHandler([In] enVacuumGasType State);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnTargetValueChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnTargetValueChangedEventHandler([In] enVacuumGasType State);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents_OnValueChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents_OnValueChangedEventHandler([In] enVacuumGasType State);
	
	/// <summary>
	/// Delegate IVacuumGasTypeEvents__OnSynchronizedChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGasTypeEvents__OnSynchronizedChangedEventHandler([In] int Value);
	
	/// <summary>
	/// Interface IVacuumGasTypes
	/// 
	/// </summary>
	[ComImport, Guid("111D0E2A-433D-4001-9358-EC65C7D0311A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IVacuumGasTypes : System.Collections.IEnumerable
	{
		/// <summary>
		/// DISPID_NEWENUM enumerator for gas types. It is marshaled through the same custom
		/// marshaler as the other collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// The default-member indexer. AvailableStates on IVacuumGasType hands out this collection.
		/// </summary>
		[DispId(0)]
		enVacuumGasType this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
			get;
		}
		
		/// <summary>
		/// Read-only count at DispId 2.
		/// </summary>
		[DispId(2)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			get;
		}
		
		/// <summary>
		/// Name-to-state lookup at DispId 3, with the name sent as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3), SpecialName]
		enVacuumGasType get_StateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
		
		/// <summary>
		/// Membership check at DispId 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4), SpecialName]
		bool get_IsStateMember([In] enVacuumGasType State);
		
		/// <summary>
		/// State-to-name lookup at DispId 5. The returned BSTR is freed after it is copied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5), SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_NameByState([In] enVacuumGasType State);
	}
	
	/// <summary>
	/// Interface IVacuumGauge
	/// 
	/// </summary>
	[ComImport, Guid("F646BB0C-716B-4B2E-8F5D-BE77E64BD5F3"), TypeLibType(TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IVacuumGauge
	{
		/// <summary>
		/// IUnknown vtable interface, so the member order here fixes the slots. The state is
		/// written into the out parameter, and a failing HRESULT throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetState(out VacuumGaugeState pState);
		
		/// <summary>
		/// The second slot. The pressure band is returned through an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPressureBand(out VacuumPressureBand pPressureBand);
		
		/// <summary>
		/// The third slot. The reading is returned as a double through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPressure([Out] out double pdPressurePa);

		/// <summary>
		/// Explicit R8 marshaling matches the default for double. The value comes back through the
		/// out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRelativeValue([Out] [MarshalAsAttribute(UnmanagedType.R8)] out double percentage);

		/// <summary>
		/// Without PreserveSig, the runtime treats the declared return as the final [out, retval]
		/// parameter of an HRESULT-returning method, and it throws on failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		VacuumDeviceColor GetDeviceColor();
	}
	
	/// <summary>
	/// Interface IVacuumGaugeEvents
	/// 
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("44BFDD28-D394-4EDC-86FB-58F87BBACF83"), TypeLibType(TypeLibTypeFlags.FDispatchable), DefaultMember("OnStateChanged")]
	public interface IVacuumGaugeEvents
	{
		/// <summary>
		/// DispId 0 and DefaultMember both mark OnStateChanged as the default member, so they must
		/// keep naming the same method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0)]
		void OnStateChanged([In] VacuumGaugeState State);
		
		/// <summary>
		/// DispId 1 carries a pressure band value to the sink.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void OnPressureBandChanged([In] VacuumPressureBand pressureBand);
		
		/// <summary>
		/// DispId 2 carries the pressure as an R8 double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
		void OnPressureChanged([In, MarshalAs(UnmanagedType.R8)] double Pressure);
		
		/// <summary>
		/// DispId 100 must match the source's id for the color event exactly, even though the other
		/// ids in this interface are 0 to 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(100)]
		void OnColorChanged([In] VacuumDeviceColor Color);
	}
	
	/// <summary>
	/// Delegate IVacuumGaugeEvents_OnColorChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGaugeEvents_OnColorChangedEventHandler([In] VacuumDeviceColor Color);
	
	/// <summary>
	/// Delegate IVacuumGaugeEvents_OnPressureBandChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGaugeEvents_OnPressureBandChangedEventHandler([In] VacuumPressureBand pressureBand);
	
	/// <summary>
	/// Delegate IVacuumGaugeEvents_OnPressureChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGaugeEvents_OnPressureChangedEventHandler([In, MarshalAs(UnmanagedType.R8)] double Pressure);
	
	/// <summary>
	/// Delegate IVacuumGaugeEvents_OnStateChangedEventHandler
	/// 
	/// </summary>
	[ComVisible(false)]
	public delegate void IVacuumGaugeEvents_OnStateChangedEventHandler([In] VacuumGaugeState State);
}
