/*
 * Exposes the settings of a native COM object as managed properties, almost all typed as Optional*
 * interfaces. Every accessor is bodiless: ComImport together with MethodImplOptions.InternalCall
 * makes the runtime forward each get or set to the native object. Optional* values and IApertures
 * are marshalled as interface pointers, plain strings as BSTRs, and the three enum-typed modes by
 * their underlying integer values. A ComImport interface binds its accessors to native slots in
 * declaration order, so the order of members here is part of the contract along with the Guid and
 * DispIds. The DispIds rise by two after each read-write property and by one after the get-only
 * Apertures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Common.gen.Metadata {
	/// <summary>
	/// The runtime matches this ComImport interface to the real COM interface by this Guid, so the
	/// Guid must stay exactly as it is.
	/// </summary>
	[ComImport, Guid("B4FB3A42-9989-48D0-8F50-2AEBD95C523A")]
	public interface IOptics {
		/// <summary>
		/// The property and both of its accessors carry the same DispId. Under IDispatch a property
		/// read and a property write share one member number and differ only in the invoke flags,
		/// so late-bound callers reach this property either way. This value, 1610743808, is the
		/// base that every later DispId in the interface counts up from.
		/// </summary>
		[DispId(1610743808)]
		OptionalFloat GunLensSetting {
			// The getter has no managed body and runs entirely on the native side. MarshalAs on
			// the return value states the interface-pointer marshalling explicitly, so the result
			// reaches the caller as an OptionalFloat wrapper around the native object's pointer
			// and does not depend on the default for the declared type.
			[DispId(1610743808)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// The setter sends the new OptionalFloat to the native object as an interface pointer.
			// The In attribute marks the value as input only, so the call carries nothing back
			// through the parameter.
			[DispId(1610743808)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The DispId here is two above the previous one, and that step of two holds for each
		/// read-write pair. GunLensSetting uses 1610743808, this property 1610743810 and
		/// ExtractorVoltage 1610743812.
		/// </summary>
		[DispId(1610743810)]
		OptionalFloat WehneltBias {
			[DispId(1610743810)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743810)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743812)]
		OptionalFloat ExtractorVoltage {
			[DispId(1610743812)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743812)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// This is the first OptionalFloatVector2D member, and it marshals the same way as the
		/// scalar ones: one interface pointer per get or set. The interface declares no separate
		/// accessors for parts of the value, so callers always exchange the whole vector object.
		/// </summary>
		[DispId(1610743814)]
		OptionalFloatVector2D GunShiftRaw {
			[DispId(1610743814)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743814)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743816)]
		OptionalFloatVector2D GunTiltRaw {
			[DispId(1610743816)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743816)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743818)]
		OptionalFloat AccelerationVoltage {
			[DispId(1610743818)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743818)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743820)]
		OptionalFloat DecelerationVoltage {
			[DispId(1610743820)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743820)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// SpotIndex is the only member typed OptionalInt. Its accessors use the same
		/// interface-pointer marshalling and the same paired DispId as the float members around it,
		/// so it differs from them only in the wrapper type it exchanges.
		/// </summary>
		[DispId(1610743822)]
		OptionalInt SpotIndex {
			[DispId(1610743822)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743822)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743824)]
		OptionalFloat SpotSize {
			[DispId(1610743824)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743824)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743826)]
		OptionalFloat C1LensIntensity {
			[DispId(1610743826)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743826)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743828)]
		OptionalFloat C2LensIntensity {
			[DispId(1610743828)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743828)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743830)]
		OptionalFloat C3LensIntensity {
			[DispId(1610743830)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743830)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743832)]
		OptionalFloat ObjectiveLensIntensity {
			[DispId(1610743832)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743832)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743834)]
		OptionalFloat IntermediateLensIntensity {
			[DispId(1610743834)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743834)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743836)]
		OptionalFloat DiffractionLensIntensity {
			[DispId(1610743836)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743836)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743838)]
		OptionalFloat Projector1LensIntensity {
			[DispId(1610743838)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743838)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743840)]
		OptionalFloat Projector2LensIntensity {
			[DispId(1610743840)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743840)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743842)]
		OptionalFloat LorentzLensIntensity {
			[DispId(1610743842)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743842)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743844)]
		OptionalFloat MiniCondenserLensIntensity {
			[DispId(1610743844)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743844)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743846)]
		OptionalFloat EmissionCurrent {
			[DispId(1610743846)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743846)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743848)]
		OptionalFloat BeamCurrent {
			[DispId(1610743848)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743848)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743850)]
		OptionalFloat BeamCurrentSelected {
			[DispId(1610743850)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743850)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743852)]
		OptionalFloat BeamDiameter {
			[DispId(1610743852)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743852)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743854)]
		OptionalFloat BeamConvergence {
			[DispId(1610743854)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743854)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743856)]
		OptionalFloat ScreenCurrent {
			[DispId(1610743856)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743856)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743858)]
		OptionalFloat LastMeasuredScreenCurrent {
			[DispId(1610743858)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743858)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// IlluminationOn is the first of four OptionalBool members; the others are
		/// SampleTiltCorrectionOn, EFTEMOn and CrossOverOn. Each flag travels as an interface
		/// pointer, not as a native boolean, so the marshalling rules match every other Optional*
		/// property.
		/// </summary>
		[DispId(1610743860)]
		OptionalBool IlluminationOn {
			[DispId(1610743860)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743860)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// This property uses an OptionalString wrapper marshalled as an interface, unlike the four
		/// plain string members further down, which marshal as BSTR. A change of type between these
		/// two forms would also change how the native side receives the value.
		/// </summary>
		[DispId(1610743862)]
		OptionalString IlluminationType {
			[DispId(1610743862)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743862)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743864)]
		OptionalFloat IlluminationIntensityNormalized {
			[DispId(1610743864)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743864)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The DispId 1610743866 is worked out as 1610743808 plus 2 × 29, because 29 read-write
		/// properties come before this one. That arithmetic only holds while no member is added,
		/// removed or reordered above this point.
		/// </summary>
		[DispId(1610743866)]
		OptionalFloatVector2D FullScanFieldOfView {
			[DispId(1610743866)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743866)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743868)]
		OptionalFloatVector2D ScanFieldOfView {
			[DispId(1610743868)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743868)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743870)]
		OptionalFloat WorkingDistance {
			[DispId(1610743870)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743870)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743872)]
		OptionalFloat EucentricWorkingDistance {
			[DispId(1610743872)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743872)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// BeamTilt, ImageShift and BeamShift form a run of three OptionalFloatVector2D members.
		/// Each keeps its own DispId two apart from its neighbours: 1610743874, 1610743876 and
		/// 1610743878.
		/// </summary>
		[DispId(1610743874)]
		OptionalFloatVector2D BeamTilt {
			[DispId(1610743874)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743874)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743876)]
		OptionalFloatVector2D ImageShift {
			[DispId(1610743876)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743876)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743878)]
		OptionalFloatVector2D BeamShift {
			[DispId(1610743878)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743878)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743880)]
		OptionalBool SampleTiltCorrectionOn {
			[DispId(1610743880)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743880)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743882)]
		OptionalFloat SamplePreTiltAngle {
			[DispId(1610743882)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743882)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// This begins five consecutive OptionalFloatVector2D members, ending with
		/// DiffractionStigmatorRaw at 1610743892. Each accessor pair still occupies its own
		/// position in declaration order.
		/// </summary>
		[DispId(1610743884)]
		OptionalFloatVector2D StigmatorRaw {
			[DispId(1610743884)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743884)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743886)]
		OptionalFloatVector2D GunStigmatorRaw {
			[DispId(1610743886)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743886)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743888)]
		OptionalFloatVector2D CondenserStigmatorRaw {
			[DispId(1610743888)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743888)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743890)]
		OptionalFloatVector2D ObjectiveStigmatorRaw {
			[DispId(1610743890)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743890)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743892)]
		OptionalFloatVector2D DiffractionStigmatorRaw {
			[DispId(1610743892)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743892)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743894)]
		OptionalFloat SphericalAberration {
			[DispId(1610743894)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743894)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743896)]
		OptionalFloat Focus {
			[DispId(1610743896)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743896)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743898)]
		OptionalFloat StemFocus {
			[DispId(1610743898)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743898)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743900)]
		OptionalFloat Defocus {
			[DispId(1610743900)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743900)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743902)]
		OptionalFloat NominalMagnification {
			[DispId(1610743902)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743902)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// HighMagnificationMode is the first of four plain string members, and the value crosses
		/// as a BSTR in both directions. On a read the runtime builds a new managed string from the
		/// returned BSTR. On a write it converts the caller's string to a BSTR for the duration of
		/// the call.
		/// </summary>
		[DispId(1610743904)]
		string HighMagnificationMode {
			[DispId(1610743904)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610743904)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Apertures is the only get-only member, so callers can use the returned IApertures object
		/// but cannot assign a different one through this interface. With a single accessor it
		/// advances the DispId by one, from 1610743906 to 1610743907 for OperatingMode, instead of
		/// by two.
		/// </summary>
		[DispId(1610743906)]
		IApertures Apertures {
			[DispId(1610743906)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610743907)]
		Optics_OperatingMode OperatingMode {
			// Neither accessor of this enum-typed property carries a MarshalAs attribute, so the
			// value crosses as the underlying integer of Optics_OperatingMode. Renumbering that
			// enum's members would change which integer the native object receives and how
			// returned integers map back.
			[DispId(1610743907)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610743907)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The step of two resumes after the get-only Apertures. OperatingMode uses 1610743907, so
		/// this property takes 1610743909, and the later members continue in odd numbers.
		/// </summary>
		[DispId(1610743909)]
		string TemOperatingSubMode {
			[DispId(1610743909)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610743909)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// OpticalMode is the second OptionalString member, even though its neighbours
		/// TemOperatingSubMode and ObjectiveLensMode are plain BSTR strings. Any code that copies
		/// values between these members has to convert between the wrapper and a plain string.
		/// </summary>
		[DispId(1610743911)]
		OptionalString OpticalMode {
			[DispId(1610743911)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743911)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// ProjectorMode is the second of three enum-typed members, after OperatingMode and before
		/// ProbeMode. Like the others, it crosses as the enum's underlying integer, so that enum's
		/// numeric values have to agree with the native object's.
		/// </summary>
		[DispId(1610743913)]
		Optics_ProjectorMode ProjectorMode {
			[DispId(1610743913)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610743913)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743915)]
		OptionalBool EFTEMOn {
			[DispId(1610743915)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743915)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// ObjectiveLensMode and IlluminationMode are the third and fourth plain string members.
		/// Their values are converted to and from BSTRs on every get and set, with no Optional
		/// wrapper around them.
		/// </summary>
		[DispId(1610743917)]
		string ObjectiveLensMode {
			[DispId(1610743917)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610743917)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743919)]
		string IlluminationMode {
			[DispId(1610743919)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610743919)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// ProbeMode is the last enum-typed member and, like OperatingMode and ProjectorMode, its
		/// accessors carry no marshalling attributes beyond In on the setter value.
		/// </summary>
		[DispId(1610743921)]
		Optics_ProbeMode ProbeMode {
			[DispId(1610743921)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610743921)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743923)]
		OptionalFloat CameraLength {
			[DispId(1610743923)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743923)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743925)]
		OptionalFloat DiffractionFocus {
			[DispId(1610743925)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743925)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// CrossOverOn is the last of the four OptionalBool members. Its DispId, 1610743927,
		/// follows DiffractionFocus at 1610743925 in the step of two.
		/// </summary>
		[DispId(1610743927)]
		OptionalBool CrossOverOn {
			[DispId(1610743927)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743927)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// FibL0Voltage, FibL1Voltage and FibL2Voltage are three consecutive OptionalFloat members,
		/// with DispIds 1610743929, 1610743931 and 1610743933.
		/// </summary>
		[DispId(1610743929)]
		OptionalFloat FibL0Voltage {
			[DispId(1610743929)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743929)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743931)]
		OptionalFloat FibL1Voltage {
			[DispId(1610743931)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743931)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743933)]
		OptionalFloat FibL2Voltage {
			[DispId(1610743933)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743933)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// FibSteering is the last OptionalFloatVector2D member, at DispId 1610743935. It is
		/// exchanged as a single interface pointer like every other vector property.
		/// </summary>
		[DispId(1610743935)]
		OptionalFloatVector2D FibSteering {
			[DispId(1610743935)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743935)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// GunFilamentSetting is the final member, at DispId 1610743937. Adding members after it
		/// leaves the native slot and DispId of every existing member unchanged, whereas inserting
		/// one earlier would shift every slot that follows.
		/// </summary>
		[DispId(1610743937)]
		OptionalFloat GunFilamentSetting {
			[DispId(1610743937)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610743937)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
