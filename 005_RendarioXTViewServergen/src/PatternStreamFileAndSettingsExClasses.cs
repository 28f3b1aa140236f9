/*
 * Declares two COM-imported classes, one for a pattern read from a stream file and one for
 * patterning settings, plus enums that number their events, name their failure codes and choose
 * which beam current the settings use. Every member is extern with InternalCall, so each call is
 * forwarded through a runtime callable wrapper to the COM object; no C# body runs here. Most
 * pattern properties are read-only and return parameter objects marshaled as interface pointers,
 * so values are read through those objects, not through setters. Events arrive through the source
 * interfaces named in ComSourceInterfaces, and the ID enums below identify them.
 */
namespace Rendario.XT.ViewServer.gen {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the class id: `new PatternStreamFileExClass()` creates the COM object through
    /// it. ClassInterfaceType.None exposes no class interface, so callers reach members through the
    /// listed interfaces. The ComSourceInterfaces string is a null-separated list ended by a double
    /// null and names a single events interface.
    /// </summary>
    [Guid("AEEE115C-480A-44A0-BE14-2987667506AB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternStreamFileExEvents\0\0")]
    [ComImport()]
    public class PatternStreamFileExClass : IPatternStreamFileEx, PatternStreamFileEx, IPatternStreamFileExEvents_Event, IPatternShapeEx, IPatternShapeInternal, Rendario.XT.Common.gen.IXMLPersist {
        
        /// <summary>
        /// This public Clone is dispatch member 18 for late-bound callers. It returns the base
        /// IPatternShape, so code that needs the extended members must cast the result to
        /// IPatternShapeEx.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.XT.Instrument.gen.IPatternShape Clone();
        
        /// <summary>
        /// The IPatternShapeEx members from here on are explicit implementations, visible only
        /// after casting the object to IPatternShapeEx. ID comes back as a plain int rather than a
        /// parameter object.
        /// </summary>
        extern int Rendario.XT.ViewServer.gen.IPatternShapeEx.ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        extern Rendario.XT.Instrument.gen.enPatternType Rendario.XT.ViewServer.gen.IPatternShapeEx.Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each read marshals the returned interface pointer into a wrapper object, so the beam
        /// type is inspected through that object.
        /// </summary>
        extern Rendario.XT.Instrument.gen.ParameterDBBeamType Rendario.XT.ViewServer.gen.IPatternShapeEx.Beam {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The ParameterFloat getters return a parameter object rather than a number. A failure
        /// HRESULT from the COM side surfaces as an exception on the property read itself, because
        /// these methods do not preserve signatures.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.DwellTime {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.CenterX {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.CenterY {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.Rotation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The gas type is the one string-valued parameter among the shape properties.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterString Rendario.XT.ViewServer.gen.IPatternShapeEx.GasType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.Defocus {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// PointCount, PassCount and Sequence come back as ParameterInteger objects, not raw ints.
        /// </summary>
        extern Rendario.XT.Common.gen.ParameterInteger Rendario.XT.ViewServer.gen.IPatternShapeEx.PointCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.RefreshTime {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.TotalBeamTime {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterInteger Rendario.XT.ViewServer.gen.IPatternShapeEx.PassCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.LoopTime {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.TotalTime {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterInteger Rendario.XT.ViewServer.gen.IPatternShapeEx.Sequence {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterBoolean Rendario.XT.ViewServer.gen.IPatternShapeEx.Enable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// This interface Clone fills the IPatternShapeEx slot separately from the public Clone
        /// above. Both forward to the COM object and return the base IPatternShape type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern Rendario.XT.Instrument.gen.IPatternShape Rendario.XT.ViewServer.gen.IPatternShapeEx.Clone();
        
        /// <summary>
        /// State is returned as a plain enum value. Its name pairs with
        /// event_OnPatternShapeExStateChanged in _enPatternShapeExEventIDs.
        /// </summary>
        extern Rendario.XT.Instrument.gen.enPatternState Rendario.XT.ViewServer.gen.IPatternShapeEx.State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.Blur {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.InteractionDiameter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.TotalDiameter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.VolumePerDose {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.SaturationSputterRate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.Depth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.TotalVolumeSputterRate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.SaturationCurrentDensity {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.MaximumDosePerArea {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.VolumeEtchRate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.VolumeGasAssistedRate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.VolumeDoseLimitedRate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.TotalLinearSputterRate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.TotalBeamArea {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.DepthPerPass {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Application is the only IPatternShapeEx property here with a setter. The value is passed
        /// in as an interface pointer, and the name pairs with
        /// event_OnPatternShapeExApplicationChanged.
        /// </summary>
        extern PatternApplication Rendario.XT.ViewServer.gen.IPatternShapeEx.Application {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The setter marshals the argument in one direction only, into the COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        extern Rendario.XT.Common.gen.ParameterFloat Rendario.XT.ViewServer.gen.IPatternShapeEx.RelativeInteractionDiameter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// MinimumBeamCurrent and MaximumHFW return a double copied at read time. A later change on
        /// the COM side is not reflected in a value already read.
        /// </summary>
        extern double Rendario.XT.ViewServer.gen.IPatternShapeEx.MinimumBeamCurrent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        extern double Rendario.XT.ViewServer.gen.IPatternShapeEx.MaximumHFW {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Like the other operations below, this returns void. Any failure is reported only as an
        /// exception raised from the COM call's HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachFromImagingPatternList();
        
        /// <summary>
        /// The scan field size is set for one beam type at a time. Both arguments are marked In, so
        /// nothing is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetScanFieldSize([In()] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In()] double value);
        
        /// <summary>
        /// The parent list arrives as an IPatternListInternal interface pointer, and
        /// DetachFromParentList below takes no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachToParentList([In()] [MarshalAs(UnmanagedType.Interface)] Rendario.XT.ViewServer.gen.IPatternListInternal List);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachFromParentList();
        
        /// <summary>
        /// The sequence number is passed by value. This class adds no range check of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSequenceDirect([In()] int SequenceNumber);
        
        /// <summary>
        /// PrepareForMill, PrepareForParallelMill and CleanupAfterMill are separate calls. This
        /// class enforces no ordering between them, so any required order is kept only by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForMill();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareForParallelMill();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanupAfterMill();
        
        /// <summary>
        /// IsValid returns nothing, so a caller sees an invalid shape only as an exception raised
        /// from a failure HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsValid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLoopCount(int LoopCount);
        
        /// <summary>
        /// The int is marshaled both in and out. The caller's initial value is sent, then
        /// overwritten with the value from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLoopCount(ref int LoopCount);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultBeamType([In()] Rendario.XT.Instrument.gen.enDBBeamType BeamType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBeamTypeAccess([In()] Rendario.XT.Common.gen.enAccessType AccessType);
        
        /// <summary>
        /// IsExcluded is the only operation here that returns a result directly instead of void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsExcluded();
        
        /// <summary>
        /// Load takes the XML as a BSTR marshaled in only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.BStr)] string xmlString);
        
        /// <summary>
        /// Save returns the XML through an out BSTR rather than a return value, so the caller's
        /// string variable need not be set before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] out string xmlString);
        /// <summary>
        /// FileName is declared on the class itself, not explicitly, so it can be read without a
        /// cast. It returns a read-only ParameterString object.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ParameterString FileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
    
    /// <summary>
    /// This is the class id for the settings object. Its events come from the single
    /// IPatterningSettingsExEvents interface named in the null-terminated list.
    /// </summary>
    [Guid("AF980827-7252-45DE-841F-E26229E04462")]
    [ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatterningSettingsExEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class PatterningSettingsExClass : IPatterningSettingsEx, PatterningSettingsEx, IPatterningSettingsExEvents_Event {
        
        /// <summary>
        /// UpdatePatterningBeamCurrent is dispatch member 3 and takes a list number by value. Its
        /// name pairs with event_OnPatternSettingsUpdatePatterningBeamCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void UpdatePatterningBeamCurrent([In()] int listNr);
        /// <summary>
        /// The property both reads and writes an enUsedBeamCurrentType value, which is 0 or 1. The
        /// name pairs with event_OnPatternSettingsUsedIonBeamCurrentTypeChanged.
        /// </summary>
        public virtual extern enUsedBeamCurrentType UsedIonBeamCurrentType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
    
    /// <summary>
    /// These event ID lists each start at 1 and identify the notifications that the matching events
    /// interfaces deliver.
    /// </summary>
    public enum _enPatternListExEventIDs {
        
        event_OnPatternListExPatternAdded = 1,
        
        event_OnPatternListExPatternRemoved = 2,
    }
    
    /// <summary>
    /// The three IDs cover error, application-change and state-change notifications of a pattern
    /// shape.
    /// </summary>
    public enum _enPatternShapeExEventIDs {
        
        event_OnPatternShapeExError = 1,
        
        event_OnPatternShapeExApplicationChanged = 2,
        
        event_OnPatternShapeExStateChanged = 3,
    }
    
    /// <summary>
    /// The two IDs match the settings property and the method declared in
    /// PatterningSettingsExClass.
    /// </summary>
    public enum _enPatterningSettingsExEventIDs {
        
        event_OnPatternSettingsUsedIonBeamCurrentTypeChanged = 1,
        
        event_OnPatternSettingsUpdatePatterningBeamCurrent = 2,
    }
    
    /// <summary>
    /// Both values are negative, as failure HRESULTs are. In hex they are 0x80040200 and
    /// 0x80040201, consecutive codes. A caller can compare an exception's HResult against them.
    /// </summary>
    public enum enIPatternShapeInternalExceptions {
        
        /// <summary>
        /// The name ties this code to a pass count of zero.
        /// </summary>
        E_PATTERNSHAPE_ZEROPASSCOUNT = -2147220992,
        
        E_PATTERNSHAPE_STRINGFILEPOINTOUTOFDAC = -2147220991,
    }
    
    /// <summary>
    /// The names come in pairs that share values: Target and REQUESTED are both 0, and Measured and
    /// REAL are both 1. For that reason a switch with both `enUsedBeamCurrentTypeTarget` and
    /// `enUsedBeamCurrentType_REQUESTED` as case labels will not compile.
    /// </summary>
    public enum enUsedBeamCurrentType {
        
        enUsedBeamCurrentTypeTarget = 0,
        
        enUsedBeamCurrentTypeMeasured = 1,

        /// <summary>
        /// Because of these aliases, ToString on a value of 0 may print either name. Compare by
        /// value, not by name text.
        /// </summary>
        enUsedBeamCurrentType_REQUESTED = 0,

        enUsedBeamCurrentType_REAL = 1,
    }
}
