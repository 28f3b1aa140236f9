/*
 * Declares managed views of vacuum-system COM components, together with the enumerations that
 * carry their states, pressure bands and event codes. Each ...Class is a ComImport coclass with
 * ClassInterfaceType.None, and all of its members are extern with no managed body. Methods and
 * property getters carry InternalCall, so the runtime forwards each call to the COM object, and
 * callers work through the implemented interfaces. Readings come back mostly through out
 * parameters typed with the state enums below. Change notifications arrive through the extern
 * events of the _Event interface paired with the source interface named in ComSourceInterfaces.
 * The file ends with two 16-byte coordinate structs, wafer and substage enumerations, and five
 * IUnknown interfaces that set, name and allow the states of other enumerations.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	// Components
	[GuidAttribute("B92ACDD7-0D3E-449C-82DE-44ADEBCE804E"),ComSourceInterfaces(typeof(IVacuumGaugeEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumGaugeClass : VacuumGauge, IVacuumGauge, IVacuumGaugeEvents_Event
	{
		/// <summary>
		/// The state comes back through the out parameter rather than as a return value. Its enum
		/// has value 0 as DISCONNECTED, so a zero-initialized VacuumGaugeState reads as a real
		/// disconnected state, not UNKNOWN (-1).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumGaugeState pState);

		/// <summary>
		/// The band is one of the VacuumPressureBand codes, where 0 is UNKNOWN and also the enum
		/// default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPressureBand(out VacuumPressureBand pPressureBand);

		/// <summary>
		/// The double is whatever the COM object writes. No range check or conversion happens on
		/// the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPressure(out double pdPressurePa);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetRelativeValue(out double percentage);

		/// <summary>
		/// Unlike the getters above, the colour is the return value and not an out parameter. Every
		/// class here with a GetState also declares GetDeviceColor in this shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
		/// <summary>
		/// The event has no managed body. Adding and removing handlers go through the
		/// IVacuumGaugeEvents_Event interface this class implements, which is tied to the source
		/// interface in ComSourceInterfaces.
		/// </summary>
		public virtual extern event IVacuumGaugeEvents_OnStateChangedEventHandler StateChanged;
		/// <summary>
		/// VacuumGaugeEvents also numbers a pressure-band change as 1, and no event member for it
		/// is declared on this class.
		/// </summary>
		public virtual extern event IVacuumGaugeEvents_OnPressureChangedEventHandler PressureChanged;
	}

	/// <summary>
	/// Consecutive codes from 0, not flags: 1 | 2 gives 3, which names no member, so compare these
	/// by equality only.
	/// </summary>
	public enum VacuumGaugeEvents
	{
		evVacuumGauge_StateChanged = 0,
		evVacuumGauge_PressureBandChanged = 1,
		evVacuumGauge_PressureChanged = 2
	}

	/// <summary>
	/// Negative codes are error and unknown, 0 is disconnected, and 1 to 5 are connected states.
	/// The en... names further down are aliases sharing those numbers, so a switch cannot list an
	/// alias and its original as two case labels. Enum.ToString on a shared value may print either
	/// name.
	/// </summary>
	public enum VacuumGaugeState : int
	{
		VacuumGauge_STATE_ERROR = -2,
		VacuumGauge_STATE_UNKNOWN = -1,
		VacuumGauge_STATE_DISCONNECTED = 0,
		VacuumGauge_STATE_CONNECTED_DISABLED = 1,
		VacuumGauge_STATE_CONNECTED_ENABLING = 2,
		/// <summary>
		/// UNDERFLOW (3) gets no en... alias, so code that handles only the alias names never
		/// matches a 3.
		/// </summary>
		VacuumGauge_STATE_CONNECTED_ENABLED_UNDERFLOW = 3,
		VacuumGauge_STATE_CONNECTED_ENABLED_VALID = 4,
		VacuumGauge_STATE_CONNECTED_ENABLED_OVERFLOW = 5,
		enVacuumGaugeState_Fault = VacuumGauge_STATE_ERROR,
		enVacuumGaugeState_Unknown = VacuumGauge_STATE_UNKNOWN,
		/// <summary>
		/// NotSupported is 0, the enum default, so default(VacuumGaugeState) is both DISCONNECTED
		/// and NotSupported.
		/// </summary>
		enVacuumGaugeState_NotSupported = VacuumGauge_STATE_DISCONNECTED,
		enVacuumGaugeState_Off = VacuumGauge_STATE_CONNECTED_DISABLED,
		enVacuumGaugeState_Busy = VacuumGauge_STATE_CONNECTED_ENABLING,
		enVacuumGaugeState_Ready = VacuumGauge_STATE_CONNECTED_ENABLED_VALID,
		enVacuumGaugeState_VentLimited = VacuumGauge_STATE_CONNECTED_ENABLED_OVERFLOW,
		/// <summary>
		/// On is 6 and is shared with no other name. It lies outside the 1 to 5 connected range and
		/// is not the same as Ready (4).
		/// </summary>
		enVacuumGaugeState_On = 6,
	}

	[GuidAttribute("4E7E13CF-BCAB-4999-BF40-4BE724A94C74"),ComSourceInterfaces(typeof(IVacuumIgpEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumIgpClass : VacuumIgp, IVacuumIgp, IVacuumIgpEvents_Event
	{
		/// <summary>
		/// Gauge and IGP state codes differ and must not be compared as numbers. For example, 2 is
		/// CONNECTED_ENABLING for a gauge but ENABLED_UNDERFLOW here, and 0 is DISCONNECTED there
		/// but DISABLED here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumIgpState pState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPressureBand(out VacuumPressureBand pPressureBand);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPressure(out double pdPressurePa);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetRelativeValue(out double percentage);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
		public virtual extern event IVacuumIgpEvents_OnStateChangedEventHandler StateChanged;
		public virtual extern event IVacuumIgpEvents_OnPressureChangedEventHandler PressureChanged;
	}

	/// <summary>
	/// Same numbering scheme as VacuumGaugeEvents but a separate type, so converting between the
	/// two needs an explicit cast.
	/// </summary>
	public enum VacuumIgpEvents
	{
		evVacuumIgp_StateChanged = 0,
		evVacuumIgp_PressureBandChanged = 1,
		evVacuumIgp_PressureChanged = 2
	}

	public enum VacuumIgpState : int
	{
		VacuumIgp_STATE_ERROR = -2,
		VacuumIgp_STATE_UNKNOWN = -1,
		VacuumIgp_STATE_DISABLED = 0,
		VacuumIgp_STATE_ENABLING = 1,
		VacuumIgp_STATE_ENABLED_UNDERFLOW = 2,
		/// <summary>
		/// NOTRELIABLE (3) sits between UNDERFLOW and VALID, so a test such as state &gt;=
		/// ENABLED_UNDERFLOW also admits unreliable readings.
		/// </summary>
		VacuumIgp_STATE_ENABLED_NOTRELIABLE = 3,
		VacuumIgp_STATE_ENABLED_VALID = 4,
		VacuumIgp_STATE_ENABLED_OVERFLOW = 5,
		/// <summary>
		/// Running aliases ENABLED_VALID (4) only. NOTRELIABLE (3) and OVERFLOW (5) do not compare
		/// equal to it.
		/// </summary>
		VacuumIgpStateRunning = VacuumIgp_STATE_ENABLED_VALID,
	}

	[GuidAttribute("A4469389-6B82-4AF3-8FF0-01B8B2F97E12"),ComSourceInterfaces(typeof(IVacuumModeEvents))]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumModeClass : IVacuumMode, VacuumMode, IVacuumModeEvents_Event
	{
		/// <summary>
		/// DispId(1) is the dispatch identifier used for late-bound calls. Leaving out CallType
		/// passes default(enCallType), the value 0. C# copies default arguments into each call site
		/// at compile time, so changing this default only affects callers once they are rebuilt.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTargetValue([In] enVacuumMode State, [In]Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
		/// <summary>
		/// Both mode getters are read-only here. Within this class, the only way to request a mode
		/// is SetTargetValue.
		/// </summary>
		public virtual extern enVacuumMode TargetValue { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern enVacuumMode Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern bool IsControllable { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Returns an interface reference of type IVacuumModes rather than an array of modes.
		/// </summary>
		public virtual extern IVacuumModes AvailableStates { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Written as a get_ method because a getter that takes an argument cannot be an ordinary
		/// C# property. It takes one enVacuumMode value per call and returns a bool.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsStateAllowed([In] enVacuumMode State);
	}

	[GuidAttribute("24FDA43F-13B5-4CBA-AA8E-EE87249C4B92"),ComSourceInterfaces(typeof(IVacuumNeedleValveEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumNeedleValveClass : VacuumNeedleValve, IVacuumNeedleValve, IVacuumNeedleValveEvents_Event
	{
		/// <summary>
		/// Here ERROR is 0, so default(VacuumNeedleValveState) reads as an error rather than as
		/// UNKNOWN (-1).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumNeedleValveState pState);

		/// <summary>
		/// A bare double with no validity code in the signature. VacuumNeedleValveEvents numbers
		/// its change notification as 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetValue(out double pdValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
	}

	public enum VacuumNeedleValveEvents
	{
		evVacuumNeedleValve_StateChanged = 0,
		evVacuumNeedleValve_ValueChanged = 1
	}

	public enum VacuumNeedleValveState : int
	{
		VacuumNeedleValve_STATE_UNKNOWN = -1,
		/// <summary>
		/// ERROR at 0 is the reverse of the gauge and IGP enums, where 0 is a non-error state.
		/// </summary>
		VacuumNeedleValve_STATE_ERROR = 0,
		VacuumNeedleValve_STATE_OK = 1
	}

	[GuidAttribute("C35D9783-1336-4842-93E4-2D6266C43EFC"),ComSourceInterfaces(typeof(IVacuumOnOffDeviceEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumOnOffDeviceClass : VacuumOnOffDevice, IVacuumOnOffDevice, IVacuumOnOffDeviceEvents_Event
	{
		/// <summary>
		/// Same out-parameter pattern as the other devices. The four state codes are -2, -1, 0 and
		/// 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumOnOffDeviceState pState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
		public virtual extern event IVacuumOnOffDeviceEvents_OnStateChangedEventHandler StateChanged;
	}

	public enum VacuumOnOffDeviceEvents
	{
		evVacuumOnOffDevice_StateChanged = 0
	}

	public enum VacuumOnOffDeviceState : int
	{
		VacuumOnOffDevice_STATE_ERROR = -2,
		VacuumOnOffDevice_STATE_UNKNOWN = -1,
		VacuumOnOffDevice_STATE_OFF = 0,
		VacuumOnOffDevice_STATE_ON = 1,
		/// <summary>
		/// Every value has two names: Unknown = UNKNOWN (-1), HighVacuum = ON (1), Standby = OFF
		/// (0) and Timeout = ERROR (-2). Enum.ToString on any of them can therefore yield either
		/// name.
		/// </summary>
		VacuumOnOffDeviceStateUnknown = VacuumOnOffDevice_STATE_UNKNOWN,
		VacuumOnOffDeviceStateHighVacuum = VacuumOnOffDevice_STATE_ON,
		VacuumOnOffDeviceStateStandby = VacuumOnOffDevice_STATE_OFF,
		VacuumOnOffDeviceStateTimeout = VacuumOnOffDevice_STATE_ERROR,
	}

	[GuidAttribute("9CD06685-7838-4BB9-B2FE-3AB4A59D33BB"),ComSourceInterfaces(typeof(IVacuumPLAFamilyEvents))]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumPLAFamilyClass : IVacuumPLAFamily, VacuumPLAFamily, IVacuumPLAFamilyEvents_Event
	{
		/// <summary>
		/// The class body holds only this setter, with the same DispId(1) and optional CallType as
		/// VacuumModeClass.SetTargetValue.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTargetValue([In] enVacuumPLAFamily State, [In]Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	[GuidAttribute("CFCE44D9-8041-4F91-A56F-BE54EA373FDD"),ComSourceInterfaces(typeof(IVacuumPurgeGasTypeEvents))]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumPurgeGasTypeClass : IVacuumPurgeGasType, VacuumPurgeGasType, IVacuumPurgeGasTypeEvents_Event
	{
		/// <summary>
		/// Same setter shape as the PLA family class, taking an enVacuumPurgeGasType.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTargetValue([In] enVacuumPurgeGasType State, [In]Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	[GuidAttribute("E4FA13B8-1931-48F2-997E-9D2271D410F4"),ComSourceInterfaces(typeof(IVacuumPLATypeEvents))]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumPLATypeClass : IVacuumPLAType, VacuumPLAType, IVacuumPLATypeEvents_Event
	{
		/// <summary>
		/// Same setter shape again, taking an enVacuumPLAType. The omitted CallType falls back to
		/// its 0 value.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTargetValue([In] enVacuumPLAType State, [In]Rendario.XT.Common.gen.enCallType CallType = default(Rendario.XT.Common.gen.enCallType));
	}

	/// <summary>
	/// Numeric order follows LOW (1) to HIGH (4), so &gt; ranks bands. UNKNOWN (0) sorts below LOW,
	/// so it has to be excluded before any comparison.
	/// </summary>
	public enum VacuumPressureBand
	{
		VacuumPressureBand_UNKNOWN    = 0,
		VacuumPressureBand_LOW        = 1,
		VacuumPressureBand_LOWMEDIUM  = 2,
		VacuumPressureBand_MEDIUMHIGH = 3,
		VacuumPressureBand_HIGH       = 4
	}

	[GuidAttribute("D8C0E07F-966F-4C79-9CCE-A87F9DE0E2AC"),ComSourceInterfaces(typeof(IVacuumRoomEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumRoomClass : IVacuumRoom, VacuumRoom, IVacuumRoomEvents_Event
	{
		/// <summary>
		/// Room states are a different scale from the gauge states. Here 0 is PUMPED, so a
		/// zero-initialized VacuumRoomState reads as pumped.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumRoomState pState);

		/// <summary>
		/// The pressure and its validity arrive from one call, so reading both together keeps the
		/// value paired with the validity that describes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPressure(out double pdPressure, out VacuumRoomPressureValidity plPressureValidity);

		/// <summary>
		/// Only three codes are possible: UNKNOWN (-1), STABLE (0) and BUSY (1).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetProcessState(out VacuumRoomProcessingState pProcessingState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
	}

	public enum VacuumRoomEvents
	{
		evVacuumRoom_StateChanged = 0,
		evVacuumRoom_PressureChanged = 1,
		evVacuumRoom_ProcessingStateChanged = 2
	}

	/// <summary>
	/// ESTIMATED (2) is distinct from VALID (1), so a test for == VALID treats an estimated
	/// pressure as not valid.
	/// </summary>
	public enum VacuumRoomPressureValidity : int
	{
		VacuumRoom_PressureValidity_UNKNOWN = -1,
		VacuumRoom_PressureValidity_NOTRELIABLE = 0,
		VacuumRoom_PressureValidity_VALID = 1,
		VacuumRoom_PressureValidity_ESTIMATED = 2
	}

	public enum VacuumRoomProcessingState : int
	{
		VacuumRoom_ProcessingState_UNKNOWN = -1,
		VacuumRoom_ProcessingState_STABLE = 0,
		VacuumRoom_ProcessingState_BUSY = 1
	}

	public enum VacuumRoomState : int
	{
		VacuumRoom_STATE_UNKNOWN = -1,
		VacuumRoom_STATE_PUMPED = 0,
		VacuumRoom_STATE_PUMPING = 1,
		VacuumRoom_STATE_VENTED = 2,
		VacuumRoom_STATE_VENTING = 3,
		/// <summary>
		/// PRESSURELEVEL_LOW to HIGH are 4 to 7, three above the matching VacuumPressureBand codes
		/// 1 to 4. A direct cast does not map between them: band LOW (1) cast to VacuumRoomState
		/// becomes PUMPING (1).
		/// </summary>
		VacuumRoom_STATE_PRESSURELEVEL_LOW = 4,
		VacuumRoom_STATE_PRESSURELEVEL_LOWMEDIUM = 5,
		VacuumRoom_STATE_PRESSURELEVEL_MEDIUMHIGH = 6,
		VacuumRoom_STATE_PRESSURELEVEL_HIGH = 7
	}

	[GuidAttribute("B8E7FD44-FB2C-45F6-A9F1-AC24D15ED744"),ComSourceInterfaces(typeof(IVacuumRotaryPumpEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumRotaryPumpClass : VacuumRotaryPump, IVacuumRotaryPump, IVacuumRotaryPumpEvents_Event
	{
		/// <summary>
		/// ERROR is 0 and UNKNOWN is 1 in this enum, so, unlike the gauge, the default value is an
		/// error code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumRotaryPumpState pState);

		/// <summary>
		/// Reports NORMAL (0), BOOST (1) or IDLE (2). VacuumRotaryPumpEvents numbers a speed-mode
		/// change as 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSpeedMode(out VacuumRotaryPumpSpeedMode plMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPumpType(out VacuumRotaryPumpType penType);

		/// <summary>
		/// The name arrives as a BSTR, which the interop marshaller converts into a managed string
		/// and frees.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPumpTypeName([MarshalAs(UnmanagedType.BStr)]out string pbsName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
		/// <summary>
		/// Only the state change is declared as an event on this class.
		/// </summary>
		public virtual extern event IVacuumRotaryPumpEvents_OnStateChangedEventHandler StateChanged;
	}

	public enum VacuumRotaryPumpEvents
	{
		evVacuumRotaryPump_StateChanged = 0,
		evVacuumRotaryPump_SpeedModeChanged = 1
	}

	/// <summary>
	/// NORMAL is 0, so an unset speed mode reads as NORMAL.
	/// </summary>
	public enum VacuumRotaryPumpSpeedMode : int
	{
		VacuumRotaryPumpMode_NORMAL = 0,
		VacuumRotaryPumpMode_BOOST = 1,
		VacuumRotaryPumpMode_IDLE = 2
	}

	public enum VacuumRotaryPumpState : int
	{
		VacuumRotaryPump_STATE_ERROR = 0,
		VacuumRotaryPump_STATE_UNKNOWN = 1,
		VacuumRotaryPump_STATE_STOPPED = 2,
		VacuumRotaryPump_STATE_RUNNING = 3,
		VacuumRotaryPump_STATE_STARTING = 4,
		/// <summary>
		/// On aliases RUNNING (3) only, so STARTING (4) does not compare equal to it.
		/// </summary>
		VacuumRotaryPumpStateOn = VacuumRotaryPump_STATE_RUNNING,
	}

	/// <summary>
	/// UNKNOWN is the 0 default. SIMPLE and MULTIMODE are 1 and 2.
	/// </summary>
	public enum VacuumRotaryPumpType : int
	{
		VacuumRotaryPumpType_UNKNOWN = 0,
		VacuumRotaryPumpType_SIMPLE = 1,
		VacuumRotaryPumpType_MULTIMODE = 2
	}

	[GuidAttribute("6CCA1957-3211-4C7C-9BAC-1023246C1E85"),ComSourceInterfaces(typeof(IVacuumSensorOnOffEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumSensorOnOffClass : VacuumSensorOnOff, IVacuumSensorOnOff, IVacuumSensorOnOffEvents_Event
	{
		/// <summary>
		/// The codes match VacuumOnOffDeviceState (-2, -1, 0, 1), but the types are separate, so
		/// passing one where the other is expected needs a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumSensorOnOffState pState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
	}

	public enum VacuumSensorOnOffEvents
	{
		evVacuumSensorOnOff_StateChanged = 0
	}

	public enum VacuumSensorOnOffState : int
	{
		VacuumSensorOnOff_STATE_ERROR = -2,
		VacuumSensorOnOff_STATE_UNKNOWN = -1,
		VacuumSensorOnOff_STATE_OFF = 0,
		VacuumSensorOnOff_STATE_ON = 1
	}

	/// <summary>
	/// Plain codes starting at 1, not bit flags: 3 is StandByMode, not SpeedReady combined with
	/// Fan. default(VacuumTurboFeatures) is 0, which names no feature.
	/// </summary>
	public enum VacuumTurboFeatures
	{
		VacuumTurboFeatures_SpeedReady = 1,
		VacuumTurboFeatures_Fan = 2,
		VacuumTurboFeatures_StandByMode = 3,
		VacuumTurboFeatures_ErrorSignal = 4
	}

	[ClassInterface(ClassInterfaceType.None),ComSourceInterfaces(typeof(IVacuumTurboPumpEvents)),GuidAttribute("312B64CE-B24C-4ADB-B84A-F3B12B5BED9F")]
	[ComImport]
	public class VacuumTurboPumpClass : VacuumTurboPump, IVacuumTurboPump, IVacuumTurboPumpEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumTurboPumpState pState);

		/// <summary>
		/// The speed comes back as an int. Nothing here enforces a range.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSpeedPercentage(out int plSpdPercentage);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStandByMode(out bool pbStandBy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFanIsOn(out bool pbFan);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSpeedReady(out bool pbSpdReady);

		/// <summary>
		/// Asks about one feature per call, with the answer in pbHas, so checking all four features
		/// takes four calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HasFeature([In]VacuumTurboFeatures aFeature, out bool pbHas);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
		public virtual extern event IVacuumTurboPumpEvents_OnStateChangedEventHandler StateChanged;
		public virtual extern event IVacuumTurboPumpEvents_OnSpeedPercentageChangedEventHandler SpeedChanged;
		public virtual extern event IVacuumTurboPumpEvents_OnStandbyModeChangedEventHandler StandByModeChanged;
		public virtual extern event IVacuumTurboPumpEvents_OnFanStateModeChangedEventHandler FanStateChanged;
		/// <summary>
		/// Five events here, one for each VacuumTurboPumpEvents code, but in a different order:
		/// SpeedReadyStateChanged is declared last while its code is 1.
		/// </summary>
		public virtual extern event IVacuumTurboPumpEvents_OnSpeedReadySignalChangedEventHandler SpeedReadyStateChanged;
	}

	public enum VacuumTurboPumpEvents
	{
		evVacuumTurboPump_StateChanged = 0,
		evVacuumTurboPump_SpeedReadySignalChanged = 1,
		evVacuumTurboPump_SpeedPercentageChanged = 2,
		evVacuumTurboPump_StandbyModeChanged = 3,
		evVacuumTurboPump_FanStateModeChanged = 4
	}

	/// <summary>
	/// Numeric order does not follow the states' meaning. ON is 1 but UNKNOWN is 2 and Starting is
	/// 3, so a test such as state &gt;= VacuumTurboPump_STATE_ON also matches unknown and starting.
	/// </summary>
	public enum VacuumTurboPumpState : int
	{
		VacuumTurboPump_STATE_ERROR = -1,
		VacuumTurboPump_STATE_OFF = 0,
		VacuumTurboPump_STATE_ON = 1,
		VacuumTurboPump_STATE_UNKNOWN = 2,
		VacuumTurboPumpStateUnknown = VacuumTurboPump_STATE_UNKNOWN,
		VacuumTurboPumpStateOff = VacuumTurboPump_STATE_OFF,
		VacuumTurboPumpStateStarting = 3,
		VacuumTurboPumpStateRunning = VacuumTurboPump_STATE_ON,
	}

	[GuidAttribute("70AD3707-8DBB-46AD-8698-FB11599F1E07"),ComSourceInterfaces(typeof(IVacuumValveEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class VacuumValveClass : VacuumValve, IVacuumValve, IVacuumValveEvents_Event
	{
		/// <summary>
		/// ERROR is 0 in VacuumValveState, so a zero-initialized value reads as an error.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetState(out VacuumValveState pState);

		/// <summary>
		/// The frozen flag is a separate bool, read independently of the open or closed state.
		/// VacuumValveEvents numbers its change as 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetIsFreezed(out bool pbFreezed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VacuumDeviceColor GetDeviceColor();
		public virtual extern event IVacuumValveEvents_OnStateChangedEventHandler StateChanged;
	}

	public enum VacuumValveEvents
	{
		evVacuumValve_StateChanged = 0,
		evVacuumValve_FreezedStateChanged = 1
	}

	public enum VacuumValveState : int
	{
		VacuumValve_STATE_ERROR = 0,
		VacuumValve_STATE_UNKNOWN = 1,
		VacuumValve_STATE_CLOSED = 2,
		VacuumValve_STATE_OPENED = 3,
		VacuumValve_STATE_OPENING = 4,
		VacuumValve_STATE_CLOSING = 5,
		VacuumValveStateFailure = VacuumValve_STATE_ERROR,
		VacuumValveStateUnknown = VacuumValve_STATE_UNKNOWN,
		VacuumValveStateClose = VacuumValve_STATE_CLOSED,
		VacuumValveStateOpen = VacuumValve_STATE_OPENED,
		/// <summary>
		/// Moving aliases OPENING (4) only. CLOSING (5) does not compare equal to Moving, and
		/// MovingBlockedByInterLock is its own value 6.
		/// </summary>
		VacuumValveStateMoving = VacuumValve_STATE_OPENING,
		VacuumValveStateMovingBlockedByInterLock = 6,
	}

	/// <summary>
	/// Sequential layout puts x at offset 0 and y at offset 8, 16 bytes in all. Reordering the
	/// fields would swap the coordinates seen on the native side.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ViewPosition
	{
		public double x;
		public double y;
	}

	/// <summary>
	/// Same layout as ViewPosition but a separate type, so one cannot be passed as the other
	/// without copying the fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ViewTrackVector
	{
		public double x;
		public double y;
	}

	/// <summary>
	/// No single code means present. A presence test has to list the codes it accepts, for example
	/// 1 and 2. 0 (Unknown) is the default.
	/// </summary>
	public enum WaferSamplePresent : int
	{
		WaferPresenceUnknown = 0,
		WaferPresentClamped = 1,
		WaferPresentUnclamped = 2,
		WaferTransparentClamped = 3,
		WaferKnownAbsent = 4
	}

	/// <summary>
	/// ConventionalMove is 0 and therefore the default strategy when none is set.
	/// </summary>
	public enum XYSubStageStrategy : int
	{
		XYSubStage_ConventionalMove = 0,
		XYSubStage_CoarseMove = 1,
		XYSubStage_FineMove = 2
	}

	/// <summary>
	/// An IUnknown-based interface is called by slot position, so the declaration order of these
	/// four methods is the binary layout. Inserting or reordering members would route calls to the
	/// wrong methods.
	/// </summary>
	[Guid("28C07D56-E71C-4035-B086-AE1BDEBD2551"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown),TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface _IElectronBeamBeamModeControlTest
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetValue([In]enEBeamMode State);
		/// <summary>
		/// The name is returned as a BSTR, which the marshaller turns into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string StateName([In]enEBeamMode State);
		/// <summary>
		/// Takes the state as a BSTR name instead of an enum value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateByName([In][MarshalAs(UnmanagedType.BStr)]string Name);
		/// <summary>
		/// Takes one state and a flag per call, so allowing several states takes one call each.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateAllowed([In]enEBeamMode State, [In]bool Allowed);
	}

	/// <summary>
	/// Same four-method shape and slot order as the beam-mode interface, over enELensMode.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("B98A74A0-54EC-4454-B3E6-9B8560A474E5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface _IElectronBeamLensModeControlTest
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetValue([In]enELensMode State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string StateName([In]enELensMode State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateByName([In][MarshalAs(UnmanagedType.BStr)]string Name);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateAllowed([In]enELensMode State, [In]bool Allowed);
	}

	/// <summary>
	/// Same four-method shape and slot order, over enFibGunControlState.
	/// </summary>
	[Guid("D927C2CC-B1DF-45D7-84A6-2350AFF92FB3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface _IFibGunControlStateControlTest
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetValue([In]enFibGunControlState State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string StateName([In]enFibGunControlState State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateByName([In][MarshalAs(UnmanagedType.BStr)]string Name);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateAllowed([In]enFibGunControlState State, [In]bool Allowed);
	}

	/// <summary>
	/// Same four-method shape and slot order, over enGISHeaterState.
	/// </summary>
	[Guid("C0E52D8D-BF1E-45E4-A206-8E93E95EEB5C"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown),TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface _IGISHeaterStateControlTest
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetValue([In]enGISHeaterState State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string StateName([In]enGISHeaterState State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateByName([In][MarshalAs(UnmanagedType.BStr)]string Name);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateAllowed([In]enGISHeaterState State, [In]bool Allowed);
	}

	/// <summary>
	/// Same four-method shape and slot order, over enGISNeedleState.
	/// </summary>
	[Guid("602E5979-BE5A-4FC4-968C-A46A0DB01E28"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface _IGISNeedleStateControlTest
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetValue([In]enGISNeedleState State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string StateName([In]enGISNeedleState State);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateByName([In][MarshalAs(UnmanagedType.BStr)]string Name);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStateAllowed([In]enGISNeedleState State, [In]bool Allowed);
	}
}
