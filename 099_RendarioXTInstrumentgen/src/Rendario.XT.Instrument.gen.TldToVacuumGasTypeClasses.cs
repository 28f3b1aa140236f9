/*
 * Declares COM interop classes for instrument parts. Each is a ComImport coclass with no class
 * interface, and its extern InternalCall members have their bodies supplied by the runtime, which
 * forwards each call to the underlying COM object. The enums alongside carry numbers that must
 * match the native side. Constructing one of these classes with new creates the COM object named
 * by its Guid, and callers reach its members through the interfaces it lists. Classes with
 * ComSourceInterfaces expose their COM events as .NET events through the matching _Event
 * interface. Many controls share one setter, SetTargetValue with a state enum and an optional call
 * type at DispId 1.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	/// <summary>
	/// Coclass with no generated class interface, so members are only reachable through the
	/// implemented interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("96F231B1-3C61-49CD-8B61-5CAC9EADA64D")]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IDetectorEvents\0\0")]
	public class TLDClass : ITLD, TLD, IDetectorEvents_Event, IDetector
	{
		/// <summary>
		/// The control item is handed back through the out parameter, not as a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void ScintillatorVoltage([MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Scintillator);

		/// <summary>
		/// DispId 21 follows ScintillatorVoltage's 20. DispIds must match the native dispatch
		/// numbering for late-bound callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void SuctionTubeVoltage([MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat SuctionTube);

		/// <summary>
		/// Only the default value is returned, as a plain double rather than a control item.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void DefaultSuctionTubeVoltage(out double DefaultSuctionTube);

		/// <summary>
		/// The out value arrives as a COM interface reference wrapped by the runtime, not as copied
		/// data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void MirrorVoltage([MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Mirror);

		/// <summary>
		/// Pairs with MirrorVoltage the way DefaultSuctionTubeVoltage pairs with
		/// SuctionTubeVoltage: a bare double through an out parameter, with no COM reference
		/// involved.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void DefaultMirrorVoltage(out double DefaultMirror);
		/// <summary>
		/// Getter-only properties. InternalCall with MethodCodeType.Runtime means the runtime
		/// supplies the body by calling through to the COM object, as it does for the methods
		/// above.
		/// </summary>
		public virtual extern Rendario.XT.Common.gen.ControlItemFloat Gain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern Rendario.XT.Common.gen.ControlItemFloat Offset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// IsSelectable returns a bool and Type an enDetectorType; no setter is declared for
		/// either.
		/// </summary>
		public virtual extern bool IsSelectable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern enDetectorType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
	}

	/// <summary>
	/// Values start at 1, not 0, so a default of 0 is not a valid member.
	/// </summary>
	public enum TargetPositionAfterFlip
	{
		/// <summary>
		/// These numbers are what crosses to native code, so reordering members or adding one must
		/// keep 1 and 2 as they are.
		/// </summary>
		ReturnToLastPositionUnderPrimaryBeam = 1,
		CloseSafePosition = 2
	}

	/// <summary>
	/// The \0\0 ends the source interface list; the event provider needs it to find its events.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageBiasPresetControlEvents\0\0")]
	[Guid("35E0BE7E-653C-444D-8171-5CE59730F67B")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureStageBiasPresetControlClass : ITemperatureStageBiasPresetControl, TemperatureStageBiasPresetControl, ITemperatureStageBiasPresetControlEvents_Event
	{
		/// <summary>
		/// CallType is optional and defaults to its enum's zero value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enTemperatureStageBiasPreset State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// Mirrors the bias preset control above; only the state enum of SetTargetValue and the event
	/// interface differ.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageHeatShieldCodeControlEvents\0\0")]
	[Guid("16AED00D-FADD-4F0F-9977-319ACF103AC9")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureStageHeatShieldCodeControlClass : ITemperatureStageHeatShieldCodeControl, TemperatureStageHeatShieldCodeControl, ITemperatureStageHeatShieldCodeControlEvents_Event
	{
		/// <summary>
		/// Passing a state from another control's enum fails to compile, because each State
		/// parameter has its own enum type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enTemperatureStageHeatShieldCode State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// The attributes are listed in a different order from the neighbouring classes, which has no
	/// effect; only their values matter.
	/// </summary>
	[ComImport]
	[Guid("9B2581AC-3B4B-4C76-98EC-238E27B34842")]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageHumidityStateControlEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureStageHumidityStateControlClass : ITemperatureStageHumidityStateControl, TemperatureStageHumidityStateControl, ITemperatureStageHumidityStateControlEvents_Event
	{
		/// <summary>
		/// [In] marks both arguments as passed to the COM object only, with nothing copied back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enHumidityPreferenceState State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// Same pattern for the preference state; its events come through
	/// ITemperatureStagePreferenceStateControlEvents_Event.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStagePreferenceStateControlEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5BDC03DE-10DA-4127-BAC6-4AF0EEA85947")]
	public class TemperatureStagePreferenceStateControlClass : ITemperatureStagePreferenceStateControl, TemperatureStagePreferenceStateControl, ITemperatureStagePreferenceStateControlEvents_Event
	{
		/// <summary>
		/// Leaving out CallType makes the compiler insert the enum's zero value at the call site,
		/// so changing that default later requires callers to be recompiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enTemperatureStagePreferencesState State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// Profile points are addressed by integer index for Insert, Update, Delete and
	/// CalculateItemDuration.
	/// </summary>
	[ComImport]
	[Guid("CC6C4466-D227-497C-9CF8-66B2435338DA")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageProfileEvents\0\0")]
	public class TemperatureStageProfileClass : ITemperatureStageProfile, TemperatureStageProfile, ITemperatureStageProfileEvents_Event, IEnumerable
	{
		/// <summary>
		/// The custom marshaler turns the COM IEnumVARIANT into a .NET IEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// Create makes a new point but does not add it; pass the point to Insert to add it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ITemperatureStageProfilePoint Create();

		/// <summary>
		/// AtIndex gives the position for the new point, and the point itself is passed in as a COM
		/// interface reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Insert([In] int AtIndex, [In] [MarshalAs(UnmanagedType.Interface)] ITemperatureStageProfilePoint ProfilePoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Update([In] int Index, [In] [MarshalAs(UnmanagedType.Interface)] ITemperatureStageProfilePoint ProfilePoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Delete([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteAll();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double CalculateItemDuration([In] int Index);
	}

	/// <summary>
	/// Event ids start at 6101 and must match the native numbering.
	/// </summary>
	public enum TemperatureStageProfileEvent
	{
		TemperatureStageProfileEventProfileChanged = 6101,
		TemperatureStageProfileEventProfileTimesChanged = 6102
	}

	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageRecordingEvents\0\0")]
	[Guid("C13C322A-2287-11E6-B67B-9E71128CAE77")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureStageRecordingClass : ITemperatureStageRecording, TemperatureStageRecording, ITemperatureStageRecordingEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Start();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Stop();

		/// <summary>
		/// Returns up to the requested number of samples as a double array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double[] Read([In] int SamplesCountToRead);
	}

	/// <summary>
	/// DataLost signals that samples were dropped before they could be read.
	/// </summary>
	public enum TemperatureStageRecordingEvent
	{
		/// <summary>
		/// The recording event ids start at 6551, between the profile ids at 6101 and the recorder
		/// ids at 6651.
		/// </summary>
		TemperatureStageRecordingEventSamplesCountChanged = 6551,
		TemperatureStageRecordingEventDataLost = 6552
	}

	/// <summary>
	/// This factory has no ComSourceInterfaces, so it raises no events; it only creates recording
	/// and recorder objects.
	/// </summary>
	[ComImport]
	[Guid("D940C158-DE70-48B2-A43F-0AA77979068B")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureStageRecordingFactoryClass : ITemperatureStageRecordingFactory, TemperatureStageRecordingFactory
	{
		/// <summary>
		/// Both results come back as COM interface references; SamplingPeriod is passed in as a
		/// plain double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern TemperatureStageRecording CreateRecording([In] enTemperatureStageRecordingType Type, [In] double SamplingPeriod);

		/// <summary>
		/// FilePath is marshalled as a BSTR, the COM string type, so the .NET string is converted
		/// on the way in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern TemperatureStageRecordingRecorder CreateRecordingRecorder([In] [MarshalAs(UnmanagedType.BStr)] string FilePath);
	}

	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageRecordingRecorderEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("FEB6039A-235D-4F46-AAF8-F46F0FDDE729")]
	public class TemperatureStageRecordingRecorderClass : ITemperatureStageRecordingRecorder, TemperatureStageRecordingRecorder, ITemperatureStageRecordingRecorderEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Start();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Stop();
	}

	/// <summary>
	/// DiskFull signals that the recorder could not write more data.
	/// </summary>
	public enum TemperatureStageRecordingRecorderEvent
	{
		/// <summary>
		/// The recorder ids begin at 6651, one hundred after the recording ids.
		/// </summary>
		TemperatureStageRecordingRecorderEventDiskFull = 6651,
		TemperatureStageRecordingRecorderEventStateChanged = 6652
	}

	/// <summary>
	/// The stage state control follows the same SetTargetValue pattern as the other
	/// temperature-stage controls.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITemperatureStageStateControlEvents\0\0")]
	[Guid("5507AA16-C928-4767-BA9F-865747276189")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureStageStateControlClass : ITemperatureStageStateControl, TemperatureStageStateControl, ITemperatureStageStateControlEvents_Event
	{
		/// <summary>
		/// enTemperatureStageState is the only argument that must be given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enTemperatureStageState State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ITiltXCorrectionEvents\0\0")]
	[Guid("5FE1D0CE-5578-4956-AB65-83C4251E3862")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TiltXCorrectionClass : ITiltXCorrection, TiltXCorrection, ITiltXCorrectionEvents_Event
	{
		/// <summary>
		/// Takes no arguments and returns nothing. A failing HRESULT from the COM object surfaces
		/// as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReloadConfiguration();
	}

	/// <summary>
	/// The events come from ICPBeamEvents, whose name does not follow the class name as the event
	/// interfaces of the other classes do.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ICPBeamEvents\0\0")]
	[Guid("834481D4-2115-45CA-BDED-4B437C7F62C2")]
	[ClassInterface(ClassInterfaceType.None)]
	public class TungstenElectronBeamClass : ITungstenElectronBeam, TungstenElectronBeam, ICPBeamEvents_Event
	{
		/// <summary>
		/// Computes the expected diameter from HV, spot and aperture diameter without changing the
		/// beam.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern double get_ExpectedBeamDiameter([In] double HV, [In] double Spot, [In] double ApertureDiameter);
	    /// <summary>
	    /// Takes the same HV, spot and aperture diameter as get_ExpectedBeamDiameter and returns a
	    /// double.
	    /// </summary>
	    public virtual extern double get_ExpectedBeamCurrent([In] double HV, [In] double Spot, [In] double ApertureDiameter);
	}

	/// <summary>
	/// No event source interface is declared, so this class exposes no .NET events.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1383FD67-D9A1-4DDC-8FA0-6C3B34188E2C")]
	public class TungstenSourceClass : ITungstenSource, TungstenSource
	{
		/// <summary>
		/// Call this after fitting a new source, as the name implies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void InstalledNew();
	}

	/// <summary>
	/// Auto flood mode uses the shared SetTargetValue shape with its own enVacuumAutoFloodMode.
	/// </summary>
	[ComImport]
	[Guid("FD602010-0382-4272-8293-8FB13E8265F0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumAutoFloodModeEvents\0\0")]
	public class VacuumAutoFloodModeClass : IVacuumAutoFloodMode, VacuumAutoFloodMode, IVacuumAutoFloodModeEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumAutoFloodMode State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// The event interface name IVacuumBakeOut_GIVBehavior_Events differs from the class name, and
	/// the _Event interface the class implements is named after it rather than after VacuumBakeOut.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumBakeOut_GIVBehavior_Events\0\0")]
	[Guid("1ACF79FF-F6BB-47BC-8ECB-37E1D452EC4F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VacuumBakeOutClass : IVacuumBakeOut, VacuumBakeOut, IVacuumBakeOut_GIVBehavior_Events_Event
	{
		/// <summary>
		/// The State enum is enVacuumBakeOut_GIVBehavior, named after the event interface rather
		/// than the class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumBakeOut_GIVBehavior State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// Same naming split as VacuumBakeOutClass, here with the EColumnHeaterBehavior enum and
	/// events.
	/// </summary>
	[ComImport]
	[Guid("53FA8200-FBF5-46B0-B116-20A4795551C4")]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumBakeOut_EColumnHeaterBehavior_Events\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VacuumBakeOutEColumnHeaterClass : IVacuumBakeOutEColumnHeater, VacuumBakeOutEColumnHeater, IVacuumBakeOut_EColumnHeaterBehavior_Events_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumBakeOut_EColumnHeaterBehavior State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumBakeOutModeEvents\0\0")]
	[Guid("FF9FD323-F47C-4176-906E-3DE0414124EA")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VacuumBakeOutModeClass : IVacuumBakeOutMode, VacuumBakeOutMode, IVacuumBakeOutModeEvents_Event
	{
		/// <summary>
		/// VacuumBakeOutMode uses plain IVacuumBakeOutModeEvents naming, unlike the two behaviour
		/// classes above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumBakeOutMode State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	[ComImport]
	[Guid("772363E4-0F30-48A5-8A3A-9BFD694D7898")]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumCleanConnectFlushModeEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VacuumCleanConnectFlushModeClass : IVacuumCleanConnectFlushMode, VacuumCleanConnectFlushMode, IVacuumCleanConnectFlushModeEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumCleanConnectFlushMode State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// Implementing IEnumerable lets foreach run over this collection; each step goes through the
	/// COM enumerator that GetEnumerator returns.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("84297BAD-AA21-4014-BB98-1F4DBE220585")]
	public class VacuumCompartmentsBaseClass : IVacuumCompartmentsBase, VacuumCompartmentsBase, IEnumerable
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM, which COM clients use to start enumerating.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}

	[ComImport]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumEBVRequestStateControlEvents\0\0")]
	[Guid("ADEC211B-6E39-4948-82BE-7ED5839D4D9D")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VacuumEBVRequestStateControlClass : IVacuumEBVRequestStateControl, VacuumEBVRequestStateControl, IVacuumEBVRequestStateControlEvents_Event
	{
		/// <summary>
		/// The State parameter here is enVacuumEBVRequestType, which ends in Type rather than State
		/// like the other controls' enums.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumEBVRequestType State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// The class implements ILoadlockAccess and raises ILoadlockAccessEvents, names that differ
	/// from VacuumExchangeLocks.
	/// </summary>
	[ComImport]
	[Guid("84F632C9-F58A-49DF-AEFD-385256DDB866")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.ILoadlockAccessEvents\0\0")]
	public class VacuumExchangeLocksClass : ILoadlockAccess, VacuumExchangeLocks, ILoadlockAccessEvents_Event
	{
		/// <summary>
		/// The current client is handed back through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClient(out LoadlockAccessClient pClient);

		/// <summary>
		/// SetClient passes the value in only; to read it back, use GetClient's out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetClient([In] LoadlockAccessClient Client);
	}

	/// <summary>
	/// Besides SetTargetValue, this class also declares the readable state members of
	/// IVacuumGasType.
	/// </summary>
	[ComImport]
	[Guid("C23873C3-7B82-4061-9E69-0D050D896CEE")]
	[ComSourceInterfaces("Rendario.XT.Instrument.gen.IVacuumGasTypeEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VacuumGasTypeClass : IVacuumGasType, VacuumGasType, IVacuumGasTypeEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetTargetValue([In] enVacuumGasType State, [In] Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
		/// <summary>
		/// Both properties are read-only here and return enVacuumGasType; no setter is declared, so
		/// changes go through SetTargetValue.
		/// </summary>
		public virtual extern enVacuumGasType TargetValue { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern enVacuumGasType Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Each access goes through to the COM object, since this class holds no fields to cache a
		/// value.
		/// </summary>
		public virtual extern bool IsControllable { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern IVacuumGasTypes AvailableStates { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// A method rather than a property because it takes an argument; it returns a bool for the
		/// given state.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsStateAllowed([In] enVacuumGasType State);
	}
}
