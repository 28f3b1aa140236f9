/*
 * Wraps a COM pattern-polygon object so managed code can reach it through typed members. Every
 * member is extern and forwards each call across COM to the native object. The class has no
 * fields, so it caches nothing between calls. Shared pattern-shape data is read through explicit
 * IPatternShapeEx members, which a caller reaches only through a reference of that interface type.
 * List attachment, mill preparation, XML load and save, and the public polygon properties at the
 * end are reached directly from a class reference.
 */
namespace Rendario.XT.ViewServer.gen {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;
    

    /// <summary>
    /// Because of ComImport and the Guid, `new PatternPolygonExClass()` activates the COM class
    /// registered under that GUID rather than running managed constructor code.
    /// ClassInterfaceType.None means no class interface is exposed to COM, so callers work through
    /// the interfaces listed in the declaration.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [GuidAttribute("C8AA410A-280D-4E4F-8B1D-85080CCB820F")]
    [ComSourceInterfacesAttribute("Rendario.XT.ViewServer.gen.IPatternPolygonExEvents\0\0")]
    public class PatternPolygonExClass : IPatternPolygonEx, PatternPolygonEx, IPatternPolygonExEvents_Event, IPatternShapeEx, IPatternShapeInternal, IXMLPersist {
        /// <summary>
        /// Public Clone is the one a class-typed reference calls. The copy comes back as an
        /// IPatternShape interface pointer wrapped for managed use, not as a PatternPolygonExClass.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.XT.Instrument.gen.IPatternShape Clone();
        /// <summary>
        /// This explicit member is only visible through an IPatternShapeEx reference. The int comes
        /// back as a plain value, with no wrapper object.
        /// </summary>
        extern int IPatternShapeEx.ID {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        extern Rendario.XT.Instrument.gen.enPatternType IPatternShapeEx.Type {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// MarshalAs(Interface) on a getter means the result is a COM interface pointer wrapped for
        /// managed use, not a copied value. Reading the actual setting takes a further call on the
        /// returned object.
        /// </summary>
        extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternShapeEx.Beam {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DwellTime {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterX {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterY {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Rotation {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterString IPatternShapeEx.GasType {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Defocus {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// PointCount and PassCount return integer parameter objects, unlike the float parameters
        /// around them; Enable returns a boolean one.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PointCount {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RefreshTime {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamTime {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PassCount {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.LoopTime {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalTime {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.Sequence {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterBoolean IPatternShapeEx.Enable {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// A second Clone slot belongs to IPatternShapeEx. Calling Clone through an IPatternShapeEx
        /// reference lands here, not on the public Clone above, though both return IPatternShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Rendario.XT.Instrument.gen.IPatternShape IPatternShapeEx.Clone();
        /// <summary>
        /// An enum is returned by value. Since nothing is cached, two reads can differ if the
        /// native object changed state in between.
        /// </summary>
        extern Rendario.XT.Instrument.gen.enPatternState IPatternShapeEx.State {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Blur {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.InteractionDiameter {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalDiameter {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumePerDose {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationSputterRate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Depth {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalVolumeSputterRate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationCurrentDensity {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.MaximumDosePerArea {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeEtchRate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeGasAssistedRate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalLinearSputterRate {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamArea {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DepthPerPass {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Application is the only IPatternShapeEx property here with a setter. The setter passes
        /// the object in as a COM interface pointer, marked In only.
        /// </summary>
        extern PatternApplication IPatternShapeEx.Application {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RelativeInteractionDiameter {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// These two return a plain double, read directly rather than through a parameter object.
        /// </summary>
        extern double IPatternShapeEx.MinimumBeamCurrent {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        extern double IPatternShapeEx.MaximumHFW {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// None of these void methods uses PreserveSig. When the COM call reports a failure
        /// HRESULT, the runtime raises it as a managed exception, so a normal return means the call
        /// succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DetachFromImagingPatternList();
        /// <summary>
        /// Takes both a beam type and a value, so one call sets the size for the named beam type
        /// only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetScanFieldSize([In()] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In()] double value);
        /// <summary>
        /// The list is passed as an IPatternListInternal COM pointer. DetachFromParentList takes no
        /// argument, so it needs no reference to that list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AttachToParentList([In()] [MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DetachFromParentList();
        /// <summary>
        /// Takes the sequence number as a plain int; the Sequence property on IPatternShapeEx only
        /// exposes a getter for the parameter object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSequenceDirect([In()] int SequenceNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrepareForMill();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrepareForParallelMill();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CleanupAfterMill();
        /// <summary>
        /// IsValid returns nothing. A caller can learn the outcome only from whether it returns
        /// normally or throws the mapped exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsValid();
        /// <summary>
        /// The loop count is passed by value; no In or MarshalAs attribute is needed for an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLoopCount(int LoopCount);
        /// <summary>
        /// The count comes back through a ref parameter, not a return value. C# requires the
        /// variable to be assigned before the call, and the value passed in also travels to the
        /// native side. For example, `int n = 0; shape.GetLoopCount(ref n);` leaves n holding
        /// whatever the COM object wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLoopCount(ref int LoopCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDefaultBeamType([In()] Rendario.XT.Instrument.gen.enDBBeamType BeamType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBeamTypeAccess([In()] Rendario.XT.Common.gen.enAccessType AccessType);
        /// <summary>
        /// Unlike the other methods, this one returns a bool result directly instead of void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsExcluded();
        /// <summary>
        /// The XML text goes to COM as a BSTR. Load and Save come from IXMLPersist, and the text
        /// Save produces is the form Load takes in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        /// <summary>
        /// Save hands the XML back through an out BSTR. The marshaler converts it to a managed
        /// string, so the caller receives a new string instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        /// <summary>
        /// The polygon members from here on are public and get-only. Each returns a parameter
        /// object, and any change goes through that object rather than through a setter here.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OverlapX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat OverlapY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat PitchX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ParameterFloat PitchY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Instrument.gen.ParameterScanDirection ScanDirection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// ScanDirection and ScanType return instrument-specific parameter types, not the common
        /// float, integer, string or boolean ones.
        /// </summary>
        public virtual extern Rendario.XT.Instrument.gen.ParameterPolygonScanType ScanType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Points returns the point collection as a single object; each access makes a new COM
        /// call.
        /// </summary>
        public virtual extern Rendario.XT.Instrument.gen.PatternPoints Points { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
