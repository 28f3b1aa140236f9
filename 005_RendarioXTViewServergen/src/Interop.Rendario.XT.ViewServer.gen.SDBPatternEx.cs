/*
 * Exposes a COM rectangle pattern object to .NET code; the class holds no managed logic, and every
 * member is an extern InternalCall declaration that the runtime routes to the COM object. Creating
 * an instance with new activates the COM class identified by the Guid attribute. Callers then
 * reach that one object through whichever interface reference they hold: shared shape parameters,
 * rectangle geometry, list attachment, milling steps, or XML load and save. Most properties hand
 * back parameter objects marshalled as COM interfaces, so a value is read or changed through the
 * returned object rather than through this class. None of the members use PreserveSig, so a
 * failure HRESULT from the COM side surfaces as a managed exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
	//
	// Summary:
	//     Class PatternRectangleExClass
	[ComImport]
	[Guid("B8F71759-AE07-4855-B188-6A96F9F7E5BC")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternRectangleExEvents\0\0")]
	public class PatternRectangleExClass : IPatternRectangleEx, PatternRectangleEx, IPatternRectangleExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IPatternRectangleBaseEx, Rendario.XT.Common.gen.IXMLPersist
	{
		/// <summary>
		/// DispId 18 is the dispatch number that late-bound IDispatch callers use for this call.
		/// The result comes back as a runtime-callable wrapper around the IPatternShape pointer the
		/// COM object returns. This public method is one of three Clone entry points; the other two
		/// are explicit and are reached only through an IPatternShapeEx or IPatternRectangleBaseEx
		/// reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Rendario.XT.Instrument.gen.IPatternShape Clone();

		/// <summary>
		/// Explicit implementation, so this ID is visible only through an IPatternShapeEx
		/// reference. The same name is declared again under IPatternRectangleBaseEx as a separate
		/// member, and which one a caller gets depends on the interface type it holds. As a plain
		/// int with no MarshalAs, it is returned by value rather than as a parameter object.
		/// </summary>
		extern int IPatternShapeEx.ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The enum comes back directly as its underlying value, with no wrapper object.
		/// </summary>
		extern Rendario.XT.Instrument.gen.enPatternType IPatternShapeEx.Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The beam setting is returned as a ParameterDBBeamType interface, and the property has no
		/// setter. Choosing a beam therefore goes through the returned object or through
		/// SetDefaultBeamType further down.
		/// </summary>
		extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternShapeEx.Beam
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Like most properties here, the getter returns a ParameterFloat interface rather than a
		/// number, and there is no setter. Reading or changing the dwell time means working with
		/// the returned object.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DwellTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Rotation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterString IPatternShapeEx.GasType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Defocus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Count-like values use ParameterInteger, while continuous values use ParameterFloat; both
		/// kinds are marshalled as COM interfaces.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PointCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RefreshTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PassCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.LoopTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.Sequence
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The on/off flag is a ParameterBoolean object, not a bool, so it is read through that
		/// object like the other parameters.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterBoolean IPatternShapeEx.Enable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Second Clone entry point, reachable only through an IPatternShapeEx reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern Rendario.XT.Instrument.gen.IPatternShape IPatternShapeEx.Clone();

		/// <summary>
		/// State is an enum returned by value, so each read gives the value the COM object reports
		/// at that call. Unlike the parameter properties, nothing is held that could be queried
		/// later.
		/// </summary>
		extern Rendario.XT.Instrument.gen.enPatternState IPatternShapeEx.State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Blur
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.InteractionDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumePerDose
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationSputterRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Depth
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalVolumeSputterRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationCurrentDensity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.MaximumDosePerArea
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeEtchRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeGasAssistedRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalLinearSputterRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamArea
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DepthPerPass
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Application is one of the few members here with a setter. The [In] on the setter's value
		/// marks the interface pointer as passed to the COM object only, with nothing marshalled
		/// back.
		/// </summary>
		extern PatternApplication IPatternShapeEx.Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RelativeInteractionDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// MinimumBeamCurrent and MaximumHFW return plain doubles by value, not parameter objects.
		/// </summary>
		extern double IPatternShapeEx.MinimumBeamCurrent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern double IPatternShapeEx.MaximumHFW
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Public virtual members like this one are not explicit implementations. Each serves as
		/// the implementation for whichever implemented interface declares a member with this
		/// signature, and it can also be called directly on the class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DetachFromImagingPatternList();

		/// <summary>
		/// Both arguments are marked In and passed by value: the beam type as its enum value and
		/// the size as a double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetScanFieldSize([In] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In] double value);

		/// <summary>
		/// The list argument is marshalled as a COM interface pointer for IPatternListInternal and
		/// is marked In only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AttachToParentList([In][MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);

		/// <summary>
		/// Takes no list argument, so the COM object must already know which list to leave.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DetachFromParentList();

		/// <summary>
		/// The sequence number is passed as a plain int. The Sequence property, by contrast,
		/// returns a ParameterInteger object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSequenceDirect([In] int SequenceNumber);

		/// <summary>
		/// PrepareForMill, PrepareForParallelMill and CleanupAfterMill take no arguments and return
		/// nothing. Any state they change lives in the COM object, and a failure reaches the caller
		/// only as a thrown exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PrepareForMill();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PrepareForParallelMill();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CleanupAfterMill();

		/// <summary>
		/// Returns nothing, so a managed caller can learn the outcome only from whether a failure
		/// HRESULT is raised as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsValid();

		/// <summary>
		/// The count is passed by value into the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLoopCount(int LoopCount);

		/// <summary>
		/// The caller's variable is passed by reference, and the COM side writes the count into it.
		/// For example, with int n = 0; GetLoopCount(ref n); n holds the count the COM object
		/// reported once the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLoopCount(ref int LoopCount);

		/// <summary>
		/// Only the beam type enum crosses the boundary here, marked In.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDefaultBeamType([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);

		/// <summary>
		/// The access level is passed as a Common enAccessType value, marked In.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetBeamTypeAccess([In] Rendario.XT.Common.gen.enAccessType AccessType);

		/// <summary>
		/// The only method in this group that returns a value directly; it gives back a bool
		/// instead of reporting through an argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsExcluded();

		/// <summary>
		/// Second explicit copy of ID, under IPatternRectangleBaseEx. From here down to MaximumHFW,
		/// this interface repeats the IPatternShapeEx members name for name. Each repeat is a
		/// distinct slot reached only through an IPatternRectangleBaseEx reference.
		/// </summary>
		extern int IPatternRectangleBaseEx.ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern Rendario.XT.Instrument.gen.enPatternType IPatternRectangleBaseEx.Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternRectangleBaseEx.Beam
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Same shape as the IPatternShapeEx DwellTime: a ParameterFloat interface with no setter.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.DwellTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.CenterX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.CenterY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Rotation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterString IPatternRectangleBaseEx.GasType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Defocus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterInteger IPatternRectangleBaseEx.PointCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.RefreshTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalBeamTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterInteger IPatternRectangleBaseEx.PassCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.LoopTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterInteger IPatternRectangleBaseEx.Sequence
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterBoolean IPatternRectangleBaseEx.Enable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Third Clone entry point, reachable only through an IPatternRectangleBaseEx reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern Rendario.XT.Instrument.gen.IPatternShape IPatternRectangleBaseEx.Clone();

		/// <summary>
		/// Enum returned by value, as in the IPatternShapeEx copy.
		/// </summary>
		extern Rendario.XT.Instrument.gen.enPatternState IPatternRectangleBaseEx.State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Blur
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.InteractionDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumePerDose
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.SaturationSputterRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Depth
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalVolumeSputterRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.SaturationCurrentDensity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.MaximumDosePerArea
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumeEtchRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumeGasAssistedRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumeDoseLimitedRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalLinearSputterRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalBeamArea
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.DepthPerPass
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The second Application property with both accessors. Its setter value is again marked In
		/// and passed as an interface pointer.
		/// </summary>
		extern PatternApplication IPatternRectangleBaseEx.Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.RelativeInteractionDiameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Plain double returned by value, as in the IPatternShapeEx copy.
		/// </summary>
		extern double IPatternRectangleBaseEx.MinimumBeamCurrent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern double IPatternRectangleBaseEx.MaximumHFW
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The rectangle geometry starts here and is declared only under IPatternRectangleBaseEx,
		/// so a caller holding just an IPatternShapeEx reference cannot reach Width or the members
		/// after it.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Length
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Scan direction and scan type each have their own Instrument parameter type rather than a
		/// generic float or integer wrapper.
		/// </summary>
		extern Rendario.XT.Instrument.gen.ParameterRectangularScanDirection IPatternRectangleBaseEx.ScanDirection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Instrument.gen.ParameterRectangularScanType IPatternRectangleBaseEx.ScanType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// PitchX, PitchY and EqualPitch are separate parameter objects. This class holds no link
		/// between them, so any coupling between the pitch values happens inside the COM object.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.PitchX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.PitchY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterBoolean IPatternRectangleBaseEx.EqualPitch
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Area is exposed as a ParameterFloat with no setter, like Width and Length.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Area
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// ActualPitchX is a different parameter object from PitchX. Whatever relates a requested
		/// pitch to an actual one is computed on the COM side, and this class only returns the
		/// object.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualPitchX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualPitchY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// OverlapX and OverlapY, with their Actual counterparts below, follow the same pattern as
		/// the pitch pairs: four independent ParameterFloat getters.
		/// </summary>
		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.OverlapX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.OverlapY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualOverlapX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualOverlapY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The XML text is marshalled as a BSTR and marked In, so the COM object receives the
		/// string without writing anything back through the argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.BStr)] string xmlString);

		/// <summary>
		/// The COM object allocates the BSTR it writes into the out argument. The interop layer
		/// converts it to a managed string and frees the BSTR, and the caller receives only the
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
		/// <summary>
		/// A public get-only property rather than an explicit one, so it can be read straight from
		/// the class. MethodCodeType.Runtime together with InternalCall leaves the getter's
		/// implementation to the runtime, like every other member here.
		/// </summary>
		public virtual extern Rendario.XT.Instrument.gen.ParameterFillStyle FillStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
	}
}
