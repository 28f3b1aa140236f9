/*
 * Exposes a COM pattern object to .NET as a class whose every member is an extern runtime call
 * forwarded to the underlying COM object, so no logic runs in managed code here. Creating an
 * instance with new makes the runtime activate the COM class by the GUID on the class, which must
 * be registered for that to succeed. Callers reach most properties by casting to IPatternShapeEx
 * or IPatternRectangleBaseEx, because those members are explicit implementations. Events from the
 * COM object reach .NET handlers through the source interface named in the class attributes.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with ClassInterfaceType.None means the runtime builds no class interface of its
    /// own, so members are reachable only through the listed COM interfaces. The
    /// ComSourceInterfaces string is a null-separated list ended by a double null. Here it names
    /// one outgoing interface, which is what lets IPatternBitmapExEvents_Event subscriptions be
    /// wired to the COM connection point.
    /// </summary>
    [ComImport, Guid("FCDA8D01-C149-4CCE-9700-B2A881F15054"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternBitmapExEvents\0\0")]
    public class PatternBitmapExClass : IPatternBitmapEx, PatternBitmapEx, IPatternBitmapExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IPatternRectangleBaseEx, Rendario.XT.Common.gen.IXMLPersist
    {
        /// <summary>
        /// DispId 0x12 (decimal 18) is the dispatch ID used when Clone is invoked late-bound
        /// through IDispatch. The public virtual method is the implicit implementation for any
        /// listed interface that declares this signature without an explicit one. The returned COM
        /// pointer is wrapped in a runtime callable wrapper typed as IPatternShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.XT.Instrument.gen.IPatternShape Clone();
        /// <summary>
        /// Explicit implementation, so a call on a reference typed as IPatternShapeEx lands here
        /// rather than on the public Clone above. The runtime dispatches it through that
        /// interface's own vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Rendario.XT.Instrument.gen.IPatternShape IPatternShapeEx.Clone();
        /// <summary>
        /// Same as the IPatternShapeEx version, but bound to the IPatternRectangleBaseEx vtable
        /// slot. The two can reach different COM entry points even though they share a name and
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Rendario.XT.Instrument.gen.IPatternShape IPatternRectangleBaseEx.Clone();
        /// <summary>
        /// The COM boolean result is marshalled back to a managed bool by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsExcluded();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanupAfterMill();
        /// <summary>
        /// Declared void, so no value comes back. Since PreserveSig is not set, a failing HRESULT
        /// from the COM side surfaces as a thrown exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsValid();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForMill();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForParallelMill();
        /// <summary>
        /// The list argument is marshalled in one direction only, as a COM interface pointer. The
        /// caller's managed wrapper is passed to the COM object without being updated afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachToParentList([In, MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachFromImagingPatternList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachFromParentList();
        /// <summary>
        /// Because the parameter is ref, the caller must initialise the variable before the call.
        /// Whatever the COM side writes into it is copied back, for example a variable holding 0
        /// can come back holding the object's loop count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLoopCount(ref int LoopCount);
        /// <summary>
        /// The managed string is converted to a BSTR for the call, and [In] means it is not copied
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string xmlString);
        /// <summary>
        /// On return the runtime turns the BSTR written by the COM object into a managed string and
        /// frees the native copy. The caller receives the result only through this out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        /// <summary>
        /// Enum arguments cross the boundary by value as their underlying integer, with no wrapper
        /// object involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBeamTypeAccess([In] Rendario.XT.Common.gen.enAccessType AccessType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultBeamType([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLoopCount(int LoopCount);
        /// <summary>
        /// Takes the beam type and the size together, so one call sets the value for that single
        /// beam type. Both arguments are passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScanFieldSize([In] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In] double value);
        /// <summary>
        /// The integer is passed by value and marked [In], so nothing is returned to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSequenceDirect([In] int SequenceNumber);
        /// <summary>
        /// Same-named properties of IPatternShapeEx and IPatternRectangleBaseEx are each declared
        /// separately from here on. Which one runs depends on the interface the caller casts to,
        /// and a plain double like this one is returned by value without a wrapper.
        /// </summary>
        extern double IPatternShapeEx.MaximumHFW { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern double IPatternRectangleBaseEx.MaximumHFW { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Getters returning Parameter types marshal a COM interface pointer, which the runtime
        /// wraps in a managed object. The property has no setter in this class, so callers get back
        /// a reference rather than a copied number.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualPitchX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualPitchY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualOverlapX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.ActualOverlapY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Area { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Unlike most properties here, Application has a setter as well. The setter's argument is
        /// passed one-way as a COM interface pointer, and the getter returns one wrapped by the
        /// runtime.
        /// </summary>
        extern PatternApplication IPatternShapeEx.Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        extern PatternApplication IPatternRectangleBaseEx.Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        extern Rendario.XT.Common.gen.ParameterBoolean IPatternRectangleBaseEx.EqualPitch { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Boolean parameters come back as ParameterBoolean interface wrappers, not as bool.
        /// Reading the flag therefore means going through the returned object.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterBoolean IPatternShapeEx.Enable { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterBoolean IPatternRectangleBaseEx.Enable { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Blur { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Blur { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.CenterX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.CenterY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Defocus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Defocus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.DepthPerPass { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Depth { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Depth { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The IPatternRectangleBaseEx slot is declared before the IPatternShapeEx one here, a
        /// reversal of the usual order. Order inside a ComImport class does not change which vtable
        /// slot an explicit implementation binds to, because binding follows the interface named in
        /// the declaration.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.DwellTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DwellTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.InteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.LoopTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.MaximumDosePerArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.MaximumDosePerArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.RefreshTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RelativeInteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.RelativeInteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RefreshTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Rotation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Rotation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// State is an enum returned by value, so each read is a fresh call to the COM object.
        /// Holding the result keeps a snapshot, not a live view.
        /// </summary>
        extern Rendario.XT.Instrument.gen.enPatternState IPatternShapeEx.State { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern Rendario.XT.Instrument.gen.enPatternState IPatternRectangleBaseEx.State { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalBeamArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalBeamTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalLinearSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalLinearSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalVolumeSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.TotalVolumeSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The pattern type is returned as an enum value, one independent slot per interface.
        /// </summary>
        extern Rendario.XT.Instrument.gen.enPatternType IPatternShapeEx.Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern Rendario.XT.Instrument.gen.enPatternType IPatternRectangleBaseEx.Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumeDoseLimitedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeEtchRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumeEtchRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeGasAssistedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumeGasAssistedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumePerDose { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.VolumePerDose { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.InteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.LoopTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Length and Width (below) appear only on IPatternRectangleBaseEx. A reference typed as
        /// IPatternShapeEx cannot reach them without first being cast.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Length { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationCurrentDensity { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.SaturationCurrentDensity { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.SaturationSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DepthPerPass { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Integer-valued settings such as Sequence, PointCount and PassCount come back as
        /// ParameterInteger interface wrappers. SetSequenceDirect above takes a plain int instead.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.Sequence { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The beam selection comes back as a ParameterDBBeamType wrapper. The setters above
        /// instead take the enDBBeamType enum directly.
        /// </summary>
        extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternShapeEx.Beam { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternRectangleBaseEx.Beam { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterString IPatternShapeEx.GasType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterString IPatternRectangleBaseEx.GasType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// ID is a plain int read straight from the COM object, one slot per interface.
        /// </summary>
        extern int IPatternShapeEx.ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int IPatternRectangleBaseEx.ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// A plain double returned by value, unlike the Parameter-wrapped values around it.
        /// </summary>
        extern double IPatternShapeEx.MinimumBeamCurrent { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern double IPatternRectangleBaseEx.MinimumBeamCurrent { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PointCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PassCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternRectangleBaseEx.PointCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternRectangleBaseEx.PassCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternRectangleBaseEx.Sequence { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// ScanDirection and ScanType belong to IPatternRectangleBaseEx alone and come back as
        /// typed parameter wrappers.
        /// </summary>
        extern Rendario.XT.Instrument.gen.ParameterRectangularScanDirection IPatternRectangleBaseEx.ScanDirection { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Instrument.gen.ParameterRectangularScanType IPatternRectangleBaseEx.ScanType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// OverlapX/Y and PitchX/Y have Actual counterparts declared further up. Those are separate
        /// properties with their own COM slots.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.OverlapX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.OverlapY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.PitchX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.PitchY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternRectangleBaseEx.Width { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// FileName and FixedAspect are public virtual rather than explicit, so they can be read
        /// directly on a PatternBitmapExClass reference. MethodCodeType.Runtime marks the getter
        /// body as supplied by the runtime, consistent with InternalCall forwarding to COM.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ParameterString FileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Returned as a ParameterBoolean interface wrapper, reachable without any interface cast.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ParameterBoolean FixedAspect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
