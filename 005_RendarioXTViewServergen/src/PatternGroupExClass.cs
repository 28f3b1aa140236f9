using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
    [ComImport, Guid("6D10150F-B8A3-4F34-8573-8A36DFAE13E6"), ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternGroupExEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class PatternGroupExClass : Rendario.XT.ViewServer.gen.IPatternGroupEx, Rendario.XT.ViewServer.gen.PatternGroupEx, Rendario.XT.ViewServer.gen.IPatternGroupExEvents_Event, IPatternShapeEx, Rendario.XT.ViewServer.gen.IPatternShapeInternal, Rendario.XT.Common.gen.IXMLPersist, System.Collections.IEnumerable
    {
        #region Methods
        //
        // Summary:
        //     Clone the pattern shape
        //
        // Returns:
        //     Cloned shape
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.XT.Instrument.gen.IPatternShape Clone();

        #endregion
        #region Pattern Group Methods

        //
        // Summary:
        //     Provide the standard GetEnumerator() method so the object supports the IEnumerable
        //     interface
        //
        // Returns:
        //     The enumerator for the collection
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        //
        // Summary:
        //     Add a shape to the pattern group
        //
        // Parameters:
        //   pShape:
        //     the shape
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(258)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IPatternShapeEx pShape);

        //
        // Summary:
        //     Remove a pattern shape from the pattern group
        //
        // Parameters:
        //   Item:
        //     the index
        [DispId(259)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int Item);

        //
        // Summary:
        //     Ungroup a pattern group
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(260)]
        public virtual extern void Ungroup();

        #endregion
        #region IPatternShapeEx Members
        //
        // Summary:
        //     Get pattern's relative interaction diameter
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RelativeInteractionDiameter
        {
            // Parameter-typed properties return interface pointers to live parameter objects, not
            // copies of values. The explicit IPatternShapeEx implementation means these properties
            // can only be reached through that interface.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get minimum beam current required for this pattern
        //
        // Returns:
        //     The minimum beam current value.
        extern double IPatternShapeEx.MinimumBeamCurrent
        {
            // This is a plain double read directly from the COM server, with no parameter object
            // around it, so it carries no range or limits.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Maximum Horizontal Field Width
        //
        // Returns:
        //     The Maximum Horizontal Field Width value
        extern double IPatternShapeEx.MaximumHFW
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Attach a pattern shape to a pattern list
        //
        // Parameters:
        //   List:
        //     the pattern list
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachToParentList([In][MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);

        //
        // Summary:
        //     Detach the shape from the pattern list
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachFromParentList();

        //
        // Summary:
        //     Internal function to set the sequence number of pattern
        //
        // Parameters:
        //   SequenceNumber:
        //     New sequence number to set
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSequenceDirect([In] int SequenceNumber);

        //
        // Summary:
        //     Prepare for non-parallel cycle
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForMill();

        //
        // Summary:
        //     Prepare for parallel cycle
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForParallelMill();

        //
        // Summary:
        //     Cleanup after a mill cycle
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanupAfterMill();

        //
        // Summary:
        //     Check if pattern shape is valid
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsValid();

        //
        // Summary:
        //     Set pattern loop count
        //
        // Parameters:
        //   LoopCount:
        //     Pattern loop count
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLoopCount(int LoopCount);

        //
        // Summary:
        //     Get pattern loop count
        //
        // Parameters:
        //   LoopCount:
        //     Returned pattern loop count
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLoopCount(ref int LoopCount);

        //
        // Summary:
        //     Set default beam type for a pattern shape
        //
        // Parameters:
        //   BeamType:
        //     New default beam type
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultBeamType([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);

        //
        // Summary:
        //     Set beam type access for a pattern shape
        //
        // Parameters:
        //   AccessType:
        //     Beam type access to set to the shape
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBeamTypeAccess([In] Rendario.XT.Common.gen.enAccessType AccessType);

        //
        // Summary:
        //     Check if pattern is excluded
        //
        // Returns:
        //     True if pattern is excluded
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsExcluded();

        //
        // Summary:
        //     Load the XML data to create pattern shape
        //
        // Parameters:
        //   xmlString:
        //     the XML string
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In][MarshalAs(UnmanagedType.BStr)] string xmlString);

        //
        // Summary:
        //     Save the pattern shape to xml string
        //
        // Parameters:
        //   xmlString:
        //     returned XML string
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        //
        // Summary:
        //     Remove the link of pattern shape from imaging pattern list
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachFromImagingPatternList();

        //
        // Summary:
        //     Set the scan field size for a beam type
        //
        // Parameters:
        //   enBeamType:
        //     Beam type
        //
        //   value:
        //     Scan field size value
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScanFieldSize([In] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In] double value);
        #endregion
        #region IPatternShapeEx Members

        //
        // Summary:
        //     Clone the pattern shape
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Rendario.XT.Instrument.gen.IPatternShape IPatternShapeEx.Clone();


        //
        // Summary:
        //     Get pattern ID
        extern int IPatternShapeEx.ID
        {
            // ID, Type and State are read-only scalar values; the group exposes no setter for any
            // of them.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Pattern Type
        extern Rendario.XT.Instrument.gen.enPatternType IPatternShapeEx.Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get pattern interactive beam
        extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternShapeEx.Beam
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Beam dwell (in microseconds)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DwellTime
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get pattern location measured from left edge of image (range 0-100 percent)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterX
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get pattern location measured from top edge of image (range 0-100 percent)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterY
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Pattern rotation (range -180 to 180 degrees)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Rotation
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get gas type
        extern Rendario.XT.Common.gen.ParameterString IPatternShapeEx.GasType
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Pattern Z defocus
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Defocus
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get number of X,Y pixels used to scan pattern.
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PointCount
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Beam refresh time (in microseconds)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RefreshTime
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get total beam time (in microsecond)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamTime
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get number of times the pattern is used for milling.
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PassCount
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Duration of a single loop (in seconds)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.LoopTime
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Total sequence duration (in seconds)
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalTime
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get   Sequence position (>0 indicates sequence)
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.Sequence
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Whether a pattern is enable or disabled
        extern Rendario.XT.Common.gen.ParameterBoolean IPatternShapeEx.Enable
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Pattern State
        extern Rendario.XT.Instrument.gen.enPatternState IPatternShapeEx.State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Beam Blur
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Blur
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get interaction diameter
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.InteractionDiameter
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get total diameter
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalDiameter
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get volume per dose
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumePerDose
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get saturation sputter rate
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationSputterRate
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get Pattern depth
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Depth
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get total volume sputter rate
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalVolumeSputterRate
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get saturation current density
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationCurrentDensity
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get maximum dose per area
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.MaximumDosePerArea
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get volume etch rate
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeEtchRate
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get volume gas assisted etching rate
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeGasAssistedRate
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get volume dose limited rate
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get total linear sputter rate
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalLinearSputterRate
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Get total beam area
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamArea
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DepthPerPass has no summary like its neighbours. It returns a ParameterFloat interface
        /// in the same way as Depth.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DepthPerPass
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        //
        // Summary:
        //     Pattern Application
        extern PatternApplication IPatternShapeEx.Application
        {
            // Application is the only property here with a setter. The value is passed as an In
            // interface pointer, so the COM server receives a reference, not a serialized copy.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        #endregion
    }
}
