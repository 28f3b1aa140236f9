using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Rendario.XT.ViewServer.gen
{
    /// <summary>
    /// The runtime supplies this class's COM object through interop, and every member is an
    /// InternalCall extern with no managed body. Each call crosses into the COM server, so a
    /// failure comes back as a COM exception rather than from managed logic here.
    /// </summary>
    [ComImport]
    [Guid("30A4F7C2-77C5-4356-BD4D-3A91A7C03AFE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternCircleExEvents\0\0")]
    public class PatternCircleExClass : IPatternCircleEx, PatternCircleEx, IPatternCircleExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IXMLPersist
    {
      /// <summary>
      /// The public Clone carries DispId 18, so late-bound callers reach it through IDispatch.
      /// Changing the DispId or the signature breaks those callers, even though the explicit
      /// IPatternShapeEx.Clone below has the same return type.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(18)]
      public virtual extern IPatternShape Clone();

      /// <summary>
      /// defines the identification number of the pattern
      /// </summary>
      extern int IPatternShapeEx.ID
      {
        // Read-only through IPatternShapeEx: no setter is declared, so managed code cannot assign
        // an identifier to the pattern.
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
      }

      /// <summary>
      /// identifies the pattern as circle, line, rectangle, bitmap, point or TIFF
      /// </summary>
      extern enPatternType IPatternShapeEx.Type
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
      }

      /// <summary>
      /// defines the beam parameters relevant to this pattern
      /// any changes made to the beam parameters here are only in effect until
      /// a change in TDB is made
      /// </summary>
      extern ParameterDBBeamType IPatternShapeEx.Beam
      {
        // Each parameter getter returns an interface marshalled as UnmanagedType.Interface, so the
        // caller gets a live COM object instead of a snapshot value. Changes to the beam object
        // are ruled by the summary above, which says they last only until the TDB changes.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the dwell time per pixel for this pattern
      /// </summary>
      extern ParameterFloat IPatternShapeEx.DwellTime
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the X-Coordinate of the center of the pattern
      /// </summary>
      extern ParameterFloat IPatternShapeEx.CenterX
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the Y-Coordinate of the center of the pattern
      /// </summary>
      extern ParameterFloat IPatternShapeEx.CenterY
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the counter-clock-wise rotation in degrees
      /// </summary>
      extern ParameterFloat IPatternShapeEx.Rotation
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the Gas Type for ORIGIN_TYPE_VISION patterns.  For non-Vision
      /// patterns, the return value is 0
      /// </summary>
      extern ParameterString IPatternShapeEx.GasType
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the offset of the center of the defocus as relative distance
      /// away from the focus.  Value is specified in metres, currently
      /// only operates as a +ve defocus ( 0 = in focus)
      /// </summary>
      extern ParameterFloat IPatternShapeEx.Defocus
      {
        // The summary says only a positive defocus is acted on and that the value is in metres,
        // with 0 meaning in focus.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the point count along the length of a line pattern
      /// always 0 for non-line patterns
      /// </summary>
      extern ParameterInteger IPatternShapeEx.PointCount
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines any post dwell delay in seconds for this beam
      /// </summary>
      extern ParameterFloat IPatternShapeEx.RefreshTime
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the total time in seconds taken for the beam to scan all of the points in one pass
      /// </summary>
      extern ParameterFloat IPatternShapeEx.TotalBeamTime
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the passcount for the pattern
      /// </summary>
      extern ParameterInteger IPatternShapeEx.PassCount
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the time taken to complete a single pass.   This will normally be the
      /// TotalBeamTime plus the RefreshTime
      /// </summary>
      extern ParameterFloat IPatternShapeEx.LoopTime
      {
        // Per the summary, LoopTime is normally TotalBeamTime plus RefreshTime. For example, 0.8 s
        // of beam time plus 0.2 s of refresh gives 1.0 s per pass.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the time in seconds the total pattern will take from start to
      /// finish with the PassCount taken into account
      /// </summary>
      extern ParameterFloat IPatternShapeEx.TotalTime
      {
        // TotalTime includes PassCount. With the 1.0 s loop above and PassCount 5, the expected
        // total is about 5.0 s.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines where this pattern will sit in the sequence list that the parent list
      /// holds.  By default the pattern is added to the end of the List
      /// </summary>
      extern ParameterInteger IPatternShapeEx.Sequence
      {
        // Sequence defaults to the end of the parent list. SetSequenceDirect is the path that
        // skips taking the pass count into account.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// identifies whether the pattern is to be enabled when milled
      /// </summary>
      extern ParameterBoolean IPatternShapeEx.Enable
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// This explicit implementation sits alongside the public Clone. Both marshal the result as
      /// an interface, and a caller reaches one or the other depending on which interface reference
      /// it holds.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      extern IPatternShape IPatternShapeEx.Clone();

      /// <summary>
      /// returns the current state for the pattern {READY, IN_USE, etc.}
      /// </summary>
      extern enPatternState IPatternShapeEx.State
      {
        // State is read-only here. It moves only through PrepareForMill, PrepareForParallelMill
        // and CleanupAfterMill, as their summaries describe.
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
      }

      /// <summary>
      /// defines the blur distance for circle or ellipse patterns
      /// returns 0 for all other patterns
      /// </summary>
      extern ParameterFloat IPatternShapeEx.Blur
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the interaction diameter
      /// for non-VISION patterns the relative interaction diameter is used
      /// </summary>
      extern ParameterFloat IPatternShapeEx.InteractionDiameter
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the total diameter in metres
      /// for non-VISION patterns the relative interaction diameter is used
      /// </summary>
      extern ParameterFloat IPatternShapeEx.TotalDiameter
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the volume per dose in metres`3/Coulomb
      /// for rectangles, lines and bitmap patterns
      /// 0 for circles, points, and TIFF patterns
      /// </summary>
      extern ParameterFloat IPatternShapeEx.VolumePerDose
      {
        // For a circle pattern the summary says this reads 0. Circle-specific rates come from
        // SaturationSputterRate and VolumeEtchRate instead.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the saturation volume per dose in metres`3/Coulomb
      /// for circle patterns.  0 for all other patterns
      /// </summary>
      extern ParameterFloat IPatternShapeEx.SaturationSputterRate
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the depth of the pattern in metres
      /// always 0 for circles
      /// </summary>
      extern ParameterFloat IPatternShapeEx.Depth
      {
        // For circles the summary says Depth is always 0, so depth cannot serve as a stop
        // condition for this class.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the Total Volume Sputter Rate`n3/s
      /// for rectangles, bitmaps, and lines.  0 for others
      /// </summary>
      extern ParameterFloat IPatternShapeEx.TotalVolumeSputterRate
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the saturation current density A/m`2
      /// for rectangles, bitmaps, and circles, 0 for others
      /// </summary>
      extern ParameterFloat IPatternShapeEx.SaturationCurrentDensity
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// Defines the maximum dose per area in Coulombs/metres(squared)
      /// </summary>
      extern ParameterFloat IPatternShapeEx.MaximumDosePerArea
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the Volume Etch Rate in m`3/s
      /// for circles only
      /// </summary>
      extern ParameterFloat IPatternShapeEx.VolumeEtchRate
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the Volume Gas etch rate in m`3/s
      /// for ORIGIN_TYPE_VISION circles only
      /// </summary>
      extern ParameterFloat IPatternShapeEx.VolumeGasAssistedRate
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the dose limited volume sputter rate in m`3/s
      /// </summary>
      extern ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the linear sputter rate for lines - 0 for others
      /// </summary>
      extern ParameterFloat IPatternShapeEx.TotalLinearSputterRate
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the total beam area in metres
      /// </summary>
      extern ParameterFloat IPatternShapeEx.TotalBeamArea
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// defines the depth per pass of the pattern in metres
      /// 0 for circles
      /// </summary>
      extern ParameterFloat IPatternShapeEx.DepthPerPass
      {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// specifies whether this pattern came from an application or MDF file
      /// </summary>
      extern PatternApplication IPatternShapeEx.Application
      {
        // Application is the only member of IPatternShapeEx here with a setter. The value passes
        // In as an interface, so the pattern keeps a reference to the caller's object, not a copy.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
      }

      /// <summary>
      /// returns the relative interaction diameter:this is the parent field
      /// used to calculate some of the other paramters in this pattern
      /// </summary>
      extern ParameterFloat IPatternShapeEx.RelativeInteractionDiameter
      {
        // Per the summary, this is the parent value used to work out other parameters, including
        // InteractionDiameter and TotalDiameter for non-VISION patterns.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
      }

      /// <summary>
      /// returns the minimum allowed beam current in amps
      /// </summary>
      extern double IPatternShapeEx.MinimumBeamCurrent
      {
        // These two limits are plain doubles, not parameter objects, so each read returns a value
        // as of the moment of the call.
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
      }

      /// <summary>
      /// returns the maximum horizontal field in metres that the pattern can
      /// handle with the curent beam type,etc.
      /// </summary>
      extern double IPatternShapeEx.MaximumHFW
      {
        // MaximumHFW depends on the current beam type. Read it again after changing the beam or
        // calling SetDefaultBeamType.
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
      }

      /// <summary>
      /// this method should be called whenever the pattern is removed from the list
      /// Pre: none
      /// Post: bCanEditScanningParams = true
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void DetachFromImagingPatternList();

      /// <summary>
      /// this method is used to set the scan field size without performing all of the required checks for scan speed
      /// and the beam type.  This is used during a list compile to setup a pattern, the compile process checks for
      /// minimum scanspeed and valid beam type, this function just sets the scan field size.
      /// Pre: none
      /// Post: none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetScanFieldSize([In] enDBBeamType enBeamType, [In] double value);

      /// <summary>
      /// attaches the pattern internally inside the list
      /// Pre: none
      /// Post: none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void AttachToParentList([In][MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);

      /// <summary>
      /// detaches the pattern internally from the list
      /// Pre: none
      /// Post: none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void DetachFromParentList();

      /// <summary>
      /// this function sets the sequence without taking the number of passes into account
      /// pre:   none
      /// pre:   setsequence and finalisesequencelist done
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetSequenceDirect([In] int SequenceNumber);

      /// <summary>
      /// this function sets the pattern into the "READY TO MILL" state
      /// pre:  none
      /// post:  none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PrepareForMill();

      /// <summary>
      /// this function sets the pattern into the "READY TO MILL" state for parallel milling
      /// pre:  none
      /// post:  none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PrepareForParallelMill();

      /// <summary>
      /// this function sets the pattern into the "NOT IN USE" state after a mill is completed
      /// pre:  none
      /// post:  none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void CleanupAfterMill();

      /// <summary>
      /// this function checks if the pattern is still valid or has become
      /// invalid due to beam settings changing, etc.
      /// pre:  none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void IsValid();

      /// <summary>
      /// this function sets the loop count of the pattern
      /// pre:  none
      /// post:  none
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetLoopCount(int LoopCount);
      /// <summary>
      /// GetLoopCount writes its result through the ref argument rather than a return value.
      /// Initialise the variable first, because C# requires a ref argument to be definitely
      /// assigned.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetLoopCount(ref int LoopCount);

      /// <summary>
      /// the following are used for constant beam size tests
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetDefaultBeamType([In] enDBBeamType BeamType);
      /// <summary>
      /// This pairs with SetDefaultBeamType for the constant beam size tests named in the summary
      /// above.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetBeamTypeAccess([In] enAccessType AccessType);

      /// <summary>
      /// identifies whether the pattern is excluded from compile/drift compensation
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern bool IsExcluded();

      /// <summary>
      /// called to Load external information such as scanning positions
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Load([MarshalAs(UnmanagedType.BStr)][In] string xmlString);

      /// <summary>
      /// called to save external information such as scanning positions
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        public virtual extern Rendario.XT.Instrument.gen.ParameterFillStyle FillStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat InnerDiameter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OuterDiameter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OverlapRadial { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OverlapTangential { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OverlapX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OverlapY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat PitchRadial { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat PitchTangential { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat PitchX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat PitchY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Instrument.gen.ParameterCircularScanDirection ScanDirection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Instrument.gen.ParameterCircularScanType ScanType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat Area { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
