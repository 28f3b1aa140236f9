/*
 * Wraps a COM object identified by its GUID in a managed class for a pattern that combines shape,
 * rectangle and XML persistence behaviour. Every member is extern with InternalCall, so the
 * runtime forwards each call to the COM object and no logic runs in managed code. The shape
 * getters appear twice, once explicitly for IPatternShapeEx and again for IPatternRectangleBaseEx.
 * The second copy adds rectangle geometry and scan settings. Public methods cover list attachment,
 * sequencing, loop counts, beam setup, milling calls and XML Load/Save. All state lives in the COM
 * object, not in managed fields.
 */
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
  /// <summary>
  /// ComImport with this Guid means constructing the class activates the COM coclass with that
  /// CLSID rather than running a managed constructor. ComSourceInterfaces takes a list of event
  /// interface names separated by null characters and ended by a double null; here there is just
  /// one, so the events come from IPatternCleaningCrossSectionExEvents. ClassInterfaceType.None
  /// stops the runtime from generating a class interface, so COM clients see only the listed
  /// interfaces.
  /// </summary>
  [Guid("6D4E9A4B-51BD-4109-8199-0EEE593C3384")]
  [ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternCleaningCrossSectionExEvents\0\0")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class PatternCleaningCrossSectionExClass : IPatternCleaningCrossSectionEx, PatternCleaningCrossSectionEx, IPatternCleaningCrossSectionExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IPatternRectangleBaseEx, IXMLPersist
  {
    /// <summary>
    /// DispId(18) is the dispatch identifier used when Clone is called late-bound through
    /// IDispatch. The result is marshaled as an interface pointer and reaches managed code as a
    /// wrapper typed IPatternShape. Because it is public, it serves calls made on the class type
    /// and any listed interface that declares a matching Clone without an explicit copy below.
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IPatternShape Clone();

    /// <summary>
    /// Explicit implementation: this getter is reached only when the object is held as
    /// IPatternShapeEx. A call through IPatternRectangleBaseEx binds to its own same-named copy
    /// further down. ID and Type are plain values returned directly, with no interface marshaling.
    /// </summary>
    extern int IPatternShapeEx.ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    extern enPatternType IPatternShapeEx.Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Most getters in this set return a parameter object marshaled as an interface pointer, not a
    /// bare number. The caller works with whatever that object exposes instead of receiving a
    /// copied value.
    /// </summary>
    extern ParameterDBBeamType IPatternShapeEx.Beam { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.DwellTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.CenterX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.CenterY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.Rotation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterString IPatternShapeEx.GasType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.Defocus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterInteger IPatternShapeEx.PointCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.RefreshTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.TotalBeamTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterInteger IPatternShapeEx.PassCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.LoopTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.TotalTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterInteger IPatternShapeEx.Sequence { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterBoolean IPatternShapeEx.Enable { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// This is the IPatternShapeEx slot for Clone, separate from the public Clone above even though
    /// both return IPatternShape.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern IPatternShape IPatternShapeEx.Clone();

    /// <summary>
    /// State is an enum returned by value, so no wrapper object is created for it.
    /// </summary>
    extern enPatternState IPatternShapeEx.State { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    extern ParameterFloat IPatternShapeEx.Blur { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.InteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.TotalDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.VolumePerDose { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.SaturationSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.Depth { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.TotalVolumeSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.SaturationCurrentDensity { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.MaximumDosePerArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.VolumeEtchRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.VolumeGasAssistedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.TotalLinearSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.TotalBeamArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternShapeEx.DepthPerPass { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Application is the only member in this set with a setter. The [In] on the setter's value
    /// marshals it one way, from caller to object, as an interface pointer.
    /// </summary>
    extern PatternApplication IPatternShapeEx.Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

    extern ParameterFloat IPatternShapeEx.RelativeInteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// MinimumBeamCurrent and MaximumHFW return a double directly rather than a parameter object.
    /// Reading them yields a snapshot number with nothing further to query.
    /// </summary>
    extern double IPatternShapeEx.MinimumBeamCurrent { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    extern double IPatternShapeEx.MaximumHFW { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Public virtual members from here on are not tied to one interface. In C# they implicitly
    /// implement any member with the same name and signature in the listed interfaces, such as
    /// IPatternShapeInternal. This one takes no arguments and returns nothing, so its only effect
    /// is inside the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DetachFromImagingPatternList();

    /// <summary>
    /// Both arguments are marked [In] and passed by value: a beam type enum and a double. Nothing
    /// is written back to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetScanFieldSize([In] enDBBeamType enBeamType, [In] double value);

    /// <summary>
    /// The list goes across as an interface pointer. If the caller passes a COM wrapper, the
    /// underlying COM pointer is handed over. If it passes a managed implementation, the runtime
    /// exposes it through a COM-callable wrapper instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AttachToParentList([In, MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);

    /// <summary>
    /// Takes no argument, so the COM object itself must know which list it is detaching from.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DetachFromParentList();

    /// <summary>
    /// The sequence number is passed by value as an int. Any range checking happens in the COM
    /// object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetSequenceDirect([In] int SequenceNumber);

    /// <summary>
    /// PrepareForMill, PrepareForParallelMill and CleanupAfterMill take no arguments and return
    /// nothing. Whatever they change is held in the COM object between calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PrepareForMill();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PrepareForParallelMill();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CleanupAfterMill();

    /// <summary>
    /// Despite its name, IsValid returns void, so a caller gets no true or false from the return
    /// value. Its outcome can surface only through side effects or an error raised by the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsValid();

    /// <summary>
    /// The loop count is passed by value with no [In] attribute. For an int that makes no
    /// difference to how it is marshaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetLoopCount(int LoopCount);

    /// <summary>
    /// The count comes back through a ref int rather than a return value. C# requires the caller's
    /// variable to be assigned before the call, and the COM side writes the current loop count into
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetLoopCount(ref int LoopCount);

    /// <summary>
    /// SetDefaultBeamType and SetBeamTypeAccess each pass a single enum by value with [In]. The
    /// matching Beam getters return parameter objects, not these enums.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetDefaultBeamType([In] enDBBeamType BeamType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetBeamTypeAccess([In] enAccessType AccessType);

    /// <summary>
    /// IsExcluded is the only method in this group that returns a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsExcluded();

    /// <summary>
    /// This is the explicit IPatternRectangleBaseEx copy of the shape getters. Each has the same
    /// name as an IPatternShapeEx member but fills a separate interface slot. If either interface
    /// changes a signature, only its own copy here must follow.
    /// </summary>
    extern int IPatternRectangleBaseEx.ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    extern enPatternType IPatternRectangleBaseEx.Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// As in the shape set, this getter returns a parameter object marshaled as an interface
    /// pointer rather than a raw value.
    /// </summary>
    extern ParameterDBBeamType IPatternRectangleBaseEx.Beam { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.DwellTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.CenterX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.CenterY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.Rotation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterString IPatternRectangleBaseEx.GasType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.Defocus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterInteger IPatternRectangleBaseEx.PointCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.RefreshTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.TotalBeamTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterInteger IPatternRectangleBaseEx.PassCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.LoopTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.TotalTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterInteger IPatternRectangleBaseEx.Sequence { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterBoolean IPatternRectangleBaseEx.Enable { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// This is the third Clone on the class, this time for IPatternRectangleBaseEx. All three
    /// return IPatternShape, whichever reference the caller holds.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern IPatternShape IPatternRectangleBaseEx.Clone();

    /// <summary>
    /// State is again an enum returned by value, matching the IPatternShapeEx copy.
    /// </summary>
    extern enPatternState IPatternRectangleBaseEx.State { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.Blur { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.InteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.TotalDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.VolumePerDose { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.SaturationSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.Depth { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.TotalVolumeSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.SaturationCurrentDensity { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.MaximumDosePerArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.VolumeEtchRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.VolumeGasAssistedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.VolumeDoseLimitedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.TotalLinearSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.TotalBeamArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.DepthPerPass { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The setter's value is marked [In], as in the IPatternShapeEx copy, so assignments travel one
    /// way to the COM object.
    /// </summary>
    extern PatternApplication IPatternRectangleBaseEx.Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

    extern ParameterFloat IPatternRectangleBaseEx.RelativeInteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// These two doubles are returned directly, mirroring the shape set.
    /// </summary>
    extern double IPatternRectangleBaseEx.MinimumBeamCurrent { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    extern double IPatternRectangleBaseEx.MaximumHFW { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Width onward are members of IPatternRectangleBaseEx only, with no counterpart in the
    /// IPatternShapeEx set. They can be reached only by casting the object to the rectangle
    /// interface.
    /// </summary>
    extern ParameterFloat IPatternRectangleBaseEx.Width { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.Length { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// ScanDirection and ScanType return their own parameter types instead of ParameterFloat. The
    /// available choices are defined by those types, not here.
    /// </summary>
    extern ParameterRectangularScanDirection IPatternRectangleBaseEx.ScanDirection { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterRectangularScanType IPatternRectangleBaseEx.ScanType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// PitchX, PitchY and EqualPitch are separate parameter objects. Reading one does not read the
    /// others, and any link between them is kept by the COM object.
    /// </summary>
    extern ParameterFloat IPatternRectangleBaseEx.PitchX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.PitchY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterBoolean IPatternRectangleBaseEx.EqualPitch { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.Area { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// ActualPitch and the Overlap pairs each come back as distinct parameter objects, one per
    /// axis. X and Y must be read separately.
    /// </summary>
    extern ParameterFloat IPatternRectangleBaseEx.ActualPitchX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.ActualPitchY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.OverlapX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.OverlapY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.ActualOverlapX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    extern ParameterFloat IPatternRectangleBaseEx.ActualOverlapY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Load and Save belong to IXMLPersist. The managed string is copied into a BSTR for the call
    /// and freed afterwards. Because of [In], nothing is copied back to the caller. A null string
    /// is passed as a null BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string xmlString);

    /// <summary>
    /// For Save, the COM object allocates the BSTR. The marshaler turns it into a managed string in
    /// the out parameter and frees the native copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
  }
}
