/*
 * Wraps instrument components as COM interop classes: slicer and specimen controls, a smart
 * frame-grab action, specimen exchange, spot mode, stage restrictions, status nodes, a holder
 * selector and a TLD3 detector. The file also declares the structs and enums those calls pass.
 * Each class is a ComImport shell whose extern members have no managed body. The runtime forwards
 * every call to the COM object and marshals BSTR strings, interface pointers, arrays and out
 * parameters. Classes that name a source interface raise COM events through the matching _Event
 * interface. No member here keeps managed state.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID picks the COM class to create. ClassInterfaceType.None (0) means no class interface
    /// is generated, so callers reach members through the listed interfaces. The source-interface
    /// string is a null-separated list ending in a double null.
    /// </summary>
    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.ISlicerAxisEvents\0\0"), ClassInterface((short) 0), Guid("B2985E05-E71E-4328-B3E3-2524547412ED")]
    public class SlicerKnifeClass : ISlicerKnife, SlicerKnife, ISlicerAxisEvents_Event
    {
        /// <summary>
        /// Each DispId ties the method to the dispatch id the COM object answers to; changing a
        /// value routes the call to a different member.
        /// </summary>
        [DispId(0x60010001)]
        public virtual extern void Home();
        [DispId(0x60010002)]
        public virtual extern void Stop();
        [DispId(0x60010003)]
        public virtual extern void PositionLimits(out double minPosition, out double maxPosition);
        [DispId(0x60010005)]
        public virtual extern void VelocityLimits(out double minVelocity, out double maxVelocity);
        [DispId(0x60010006)]
        public virtual extern void StartJogging([In] double joggingVelocity);
        [DispId(0x60010007)]
        public virtual extern void Move([In] double Position, [In, MarshalAs(UnmanagedType.Interface)] ISlicerKnifeMoveStrategy strategy);
        /// <summary>
        /// InternalCall getter: the runtime supplies the body, so each access reads the value from
        /// the COM object.
        /// </summary>
        public virtual extern double Position { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern SlicerAxisState State { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        public virtual extern ISlicerKnifeMoveStrategy DefaultStrategy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The native array is marshaled into a managed array of SlicerKnifeMoveVelocity, whose
        /// field layout is fixed by the struct below.
        /// </summary>
        public virtual extern SlicerKnifeMoveVelocity[] AvailableMoveVelocities { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Adding a handler connects the delegate to the COM connection point of ISlicerAxisEvents;
        /// removing it disconnects.
        /// </summary>
        public virtual extern event ISlicerAxisEvents_StateChangedEventHandler StateChanged;
        public virtual extern event ISlicerAxisEvents_PositionChangedEventHandler PositionChanged;
    }

    /// <summary>
    /// Sequential layout with Pack=8 puts ID at offset 0, then four padding bytes, then Value at
    /// offset 8. Each element is therefore 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8), Guid("A8E0BCF2-9F6B-4E56-997F-E6C346228F37")]
    public struct SlicerKnifeMoveVelocity
    {
        public int ID;
        public double Value;
    }

    /// <summary>
    /// Each value has two names: Default and _Default are both 0, and Custom and _Custom are both
    /// 1, so comparisons between the two forms are equal.
    /// </summary>
    public enum SlicerKnifeMoveVelocityType
    {
        SlicerKnifeMoveVelocityType_Default,
        SlicerKnifeMoveVelocityType_Custom,
        SlicerKnifeMoveVelocityTypeDefault = SlicerKnifeMoveVelocityType_Default,
        SlicerKnifeMoveVelocityTypeCustom = SlicerKnifeMoveVelocityType_Custom
    }

    [ComImport, ClassInterface((short) 0), ComSourceInterfaces("Rendario.XT.Instrument.gen.ISlicerStateControlEvents\0\0"), Guid("BDE40AD4-61D9-4380-9ACC-958538418EBE")]
    public class SlicerStateControlClass : ISlicerStateControl, SlicerStateControl, ISlicerStateControlEvents_Event
    {
        /// <summary>
        /// CallType is 0 when the caller omits it, since a literal 0 converts to any enum type.
        /// </summary>
        [DispId(1)]
        public virtual extern void SetTargetValue([In] enSlicerControllerState State, [In] Rendario.XT.Common.gen.enCallType CallType = 0);
    }

    /// <summary>
    /// The event source is given as an assembly-qualified name, so the runtime resolves
    /// IActionEvents in the Rendario.XT.Common.gen assembly.
    /// </summary>
    [ComImport, ComSourceInterfaces("Rendario.XT.Common.gen.IActionEvents, Rendario.XT.Common.gen, Version=37.0.0.25368, Culture=neutral, PublicKeyToken=null\0\0"), ClassInterface((short) 0), Guid("EB3DB580-5150-416D-885F-77691794460F")]
    public class SmartGrabFrameActionClass : ISmartGrabFrameAction, SmartGrabFrameAction, IActionEvents_Event, Rendario.XT.Common.gen.IAction
    {
        /// <summary>
        /// Start, Abort and Cancel appear twice, as these public members and as the explicit
        /// IAction ones below. A call reaches COM whether made through the class or through
        /// IAction.
        /// </summary>
        [DispId(1)]
        public virtual extern void Start([In] Rendario.XT.Common.gen.enCallType CallType);
        [DispId(5)]
        public virtual extern void Abort();
        [DispId(6)]
        public virtual extern void Cancel();
        /// <summary>
        /// Eleven positional arguments whose order must match the COM signature; swapping two ints
        /// such as ImageWidth and ImageHeight still compiles but sends swapped values.
        /// </summary>
        [DispId(100)]
        public virtual extern void StartSmartFrameIntegration([In] int ImageWidth, [In] int ImageHeight, [In] int ImageDepth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] bool IsHDR, [In] bool SFIAutoterminated);
        /// <summary>
        /// Takes the same eleven arguments in the same order as StartSmartFrameIntegration, so one
        /// parameter set can be checked and then started. Hint comes back as a BSTR converted to a
        /// managed string.
        /// </summary>
        [DispId(0x65)]
        public virtual extern bool AreSmartFrameIntegrationParametersValid([In] int ImageWidth, [In] int ImageHeight, [In] int ImageDepth, [In] double DwellTime, [In] int FrameCount, [In] int LineIntegration, [In] int ScanInterlacing, [In] bool DriftCorrected, [In] bool ContinuousScan, [In] bool IsHDR, [In] bool SFIAutoterminated, [Out, MarshalAs(UnmanagedType.BStr)] out string Hint);
        extern void Rendario.XT.Common.gen.IAction.Start([In] Rendario.XT.Common.gen.enCallType CallType);
        extern bool Rendario.XT.Common.gen.IAction.IsStartable { get; }
        extern bool Rendario.XT.Common.gen.IAction.IsCancellable { get; }
        extern bool Rendario.XT.Common.gen.IAction.IsAbortable { get; }
        extern void Rendario.XT.Common.gen.IAction.Abort();
        extern void Rendario.XT.Common.gen.IAction.Cancel();
        /// <summary>
        /// The name arrives as a BSTR and is converted to a managed string.
        /// </summary>
        extern string Rendario.XT.Common.gen.IAction.Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern Rendario.XT.Common.gen.enActionState Rendario.XT.Common.gen.IAction.State { get; }
        extern Rendario.XT.Common.gen.Conditions Rendario.XT.Common.gen.IAction.Conditions { [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern Rendario.XT.Common.gen.Parameters Rendario.XT.Common.gen.IAction.Parameters { [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern double Rendario.XT.Common.gen.IAction.TimeOutTime { get; }
        extern double Rendario.XT.Common.gen.IAction.ExpectedExecutionTime { get; }
        extern int Rendario.XT.Common.gen.IAction.Progress { get; }
        /// <summary>
        /// IAction exposes only a setter here, so the value can be written but not read back
        /// through this interface.
        /// </summary>
        extern int Rendario.XT.Common.gen.IAction.MaximumEventsPerSecond { [param: In] set; }
    }

    [ComImport, ClassInterface((short) 0), Guid("396FC4BD-78EA-4CAB-B114-D42375E4EBC1"), ComSourceInterfaces("Rendario.XT.Instrument.gen.ISpecimenExchangeEvents\0\0")]
    public class SpecimenExchangeClass : ISpecimenExchange, SpecimenExchange, ISpecimenExchangeEvents_Event
    {
        [DispId(3)]
        public virtual extern void ExecutePostLoadActions();
        /// <summary>
        /// Each access asks the COM object; the result is one of the SpecimenExchangeState members.
        /// </summary>
        public virtual extern SpecimenExchangeState State { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    public enum SpecimenExchangeDeviceType
    {
        SpecimenExchangeDevice_Loadlock,
        SpecimenExchangeDevice_WaferLoadlock,
        SpecimenExchangeDevice_ManualLoader,
        SpecimenExchangeDevice_ManualExchange,
        SpecimenExchangeDevice_AutoLoader
    }

    public enum SpecimenExchangeSamplePresent
    {
        SpecimenExchangeSamplePresent_PresentUnknown,
        SpecimenExchangeSamplePresent_PresentClamped,
        SpecimenExchangeSamplePresent_PresentUnclamped
    }

    public enum SpecimenExchangeServiceState
    {
        SpecimenExchangeServiceState_Off,
        SpecimenExchangeServiceState_On,
        SpecimenExchangeServiceState_Align
    }

    /// <summary>
    /// Members are numbered from 0 in declaration order, so ManualLoading is 0 and Service is 6.
    /// Inserting a member changes the numbers of every later one.
    /// </summary>
    public enum SpecimenExchangeState
    {
        SpecimenExchangeState_ManualLoading,
        SpecimenExchangeState_Busy,
        SpecimenExchangeState_ReadyForPostLoadActions,
        SpecimenExchangeState_Available,
        SpecimenExchangeState_Unavailable,
        SpecimenExchangeState_Error,
        SpecimenExchangeState_Service
    }

    [ComImport, ClassInterface((short) 0), ComSourceInterfaces("Rendario.XT.Instrument.gen.ISpecimenShapeStateControlEvents\0\0"), Guid("9E6E1741-651F-4F7F-B863-111F548A8D79")]
    public class SpecimenShapeStateControlClass : ISpecimenShapeStateControl, SpecimenShapeStateControl, ISpecimenShapeStateControlEvents_Event, Rendario.XT.Common.gen.IControlItem, _ISpecimenShapeStateControlTest
    {
        [DispId(1)]
        public virtual extern void SetTargetValue([In] enSpecimenShapeType State, [In] Rendario.XT.Common.gen.enCallType CallType = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Declaring GetType hides object.GetType. On a reference typed as this class it returns
        /// the control item type; through object it still returns System.Type.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.enControlItemType GetType();
        public virtual extern bool IsControllable();
        public virtual extern bool IsChanging();
        public virtual extern bool IsAbortable();
        public virtual extern int GetMaximumNumberOfEvents();
        /// <summary>
        /// Pairs with GetMaximumNumberOfEvents; the argument is a count per second.
        /// </summary>
        public virtual extern void SetMaximumNumberOfEvents([In] int NumberOfEventsPerSecond);
        public virtual extern double GetExpectedChangeTime();
        public virtual extern double GetTimeOutTime();
        public virtual extern void Abort();
        public virtual extern void SetValue([In] enSpecimenShapeType State);
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StateName([In] enSpecimenShapeType State);
        /// <summary>
        /// Takes a state name as a BSTR; StateName above maps a value to such a name.
        /// </summary>
        public virtual extern void SetStateByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Sets one state's allowed flag per call, so changing several states takes several calls.
        /// </summary>
        public virtual extern void SetStateAllowed([In] enSpecimenShapeType State, [In] bool Allowed);
        public virtual extern enSpecimenShapeType Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    public enum SpotAlignmentIndexType
    {
        enSpotAlignmentBeam,
        enSpotAlignmentOpticsIndex
    }

    [ComImport, Guid("8160A37F-5D5A-4805-B4F2-8B4387FDE8FA"), ComSourceInterfaces("Rendario.XT.Instrument.gen.ISpotModeSettingsEvents\0\0"), ClassInterface((short) 0)]
    public class SpotModeSettingsClass : ISpotModeSettings, SpotModeSettings, ISpotModeSettingsEvents_Event
    {
        [DispId(9)]
        public virtual extern void GetPosition(out double x, out double y);
        [DispId(10)]
        public virtual extern void SetPosition([In] double x, [In] double y);
    }

    /// <summary>
    /// Two doubles with no padding: x at offset 0, y at offset 8, 16 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct SpotPosition
    {
        public double x;
        public double y;
    }

    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct StageDescriptionType
    {
        /// <summary>
        /// StageTypeID, ControllableAxes and ReadableAxes fill offsets 0 to 11 before the Position
        /// fields begin.
        /// </summary>
        public int StageTypeID;
        public int ControllableAxes;
        public int ReadableAxes;
        public Position UpperLimits;
        public Position LowerLimits;
        public Position TrackSpeed;
        /// <summary>
        /// The five Has flags are 16-bit integers rather than bool, so each is marshaled as two
        /// bytes.
        /// </summary>
        public short HasNonEndlessRotation;
        public short HasKleinStacking;
        public short HasHighResDevice;
        public short HasAxisClamps;
        public short HasMiniTilt;
    }

    /// <summary>
    /// Bundles coordinates with their coordinate system and view; passed by value to the
    /// restriction queries below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct StagePosition
    {
        public Coordinates Position;
        public CoordinateSystemType System;
        public NavigationViewType forView;
    }

    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.IStagePositionRestrictionEvents\0\0"), Guid("C88BC54A-BC4C-40A2-9806-B69E505606D7"), ClassInterface((short) 0)]
    public class StagePositionRestrictionClass : IStagePositionRestriction, StagePositionRestriction, IStagePositionRestrictionEvents_Event
    {
        public virtual extern AllowedPositionRange GetLimitsForCurrentPosition();
        /// <summary>
        /// The parameter keeps its type-library name; it is the position to look up, passed by
        /// value.
        /// </summary>
        public virtual extern AllowedPositionRange GetLimitsForPosition([In] StagePosition __MIDL__IStagePositionRestriction0000);
        public virtual extern bool IsPositionAllowed([In] StagePosition __MIDL__IStagePositionRestriction0001);
    }

    public enum StagePositionRestrictionEvents
    {
        /// <summary>
        /// The members carry the explicit numbers 100 and 0x65 (101) rather than 0 and 1.
        /// </summary>
        event_StagePositionRestriction_GeometryChanged = 100,
        event_StagePositionRestriction_ActiveChanged = 0x65
    }

    [ComImport, ClassInterface((short) 0), ComSourceInterfaces("Rendario.XT.Instrument.gen.IStageRestrictionLimitsEvents\0\0"), Guid("B549B532-A421-4D7F-A48A-33217C048149")]
    public class StageRestrictionLimitsClass : IStageRestrictionLimits, StageRestrictionLimits, IStageRestrictionLimitsEvents_Event
    {
        /// <summary>
        /// restrictionName selects which restriction's limits are returned; AvailableRestrictions
        /// lists the names.
        /// </summary>
        public virtual extern PositionLimits GetCurrentLimits([In, MarshalAs(UnmanagedType.BStr)] string restrictionName);
        public virtual extern PositionLimits GetLimitsForPosition([In, MarshalAs(UnmanagedType.BStr)] string restrictionName, [In] Position forPosition);
        public virtual extern string[] AvailableRestrictions { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    public enum StageRestrictionLimitsEvents
    {
        event_StageRestrictionLimits_LimitsChanged = 0x174
    }

    public enum StageType
    {
        enStageType_BulkStage,
        enStageType_FlipStage,
        enStageType_Compustage
    }

    /// <summary>
    /// This class has no event source interface and implements no _Event interface, so it raises no
    /// COM events.
    /// </summary>
    [ComImport, ClassInterface((short) 0), Guid("50DFE574-D240-49AA-8A44-9B0D0C779EBD"), TypeLibType((short) 2)]
    public class StatusNodeClass : IStatusNode, StatusNode, System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns two messages through out BSTR parameters, one for the user and one for service.
        /// </summary>
        [DispId(3)]
        public virtual extern void GetReason([MarshalAs(UnmanagedType.BStr)] out string reasonForUser, [MarshalAs(UnmanagedType.BStr)] out string reasonForService);
        /// <summary>
        /// Dispatch id -4 is the COM enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator, so foreach walks the COM collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }

    [ComImport, Guid("F669337E-7B87-41BE-80F1-234E1CB1A7EA"), ClassInterface((short) 0), ComSourceInterfaces("Rendario.XT.Instrument.gen.IStemSampleHolderSelectorEvents\0\0")]
    public class StemSampleHolderSelectorClass : IStemSampleHolderSelector, StemSampleHolderSelector, IStemSampleHolderSelectorEvents_Event
    {
        public virtual extern void SetHolder([In, MarshalAs(UnmanagedType.BStr)] string holderName);
    }

    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.ISystemStatusEvents\0\0"), Guid("D62FB1BE-FC8E-4CA7-A5FE-34ECC72A9DBA"), ClassInterface((short) 0)]
    public class SystemStatusClass : ISystemStatus, SystemStatus, ISystemStatusEvents_Event, System.Collections.IEnumerable
    {
        /// <summary>
        /// Same enumerator pattern as StatusNodeClass, letting foreach iterate the system status
        /// collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The detector answers to five interfaces; the ITLD members are also implemented explicitly
    /// below.
    /// </summary>
    [ComImport, ClassInterface((short) 0), Guid("02A2A833-0461-4381-AE8D-24DBFA421B8C"), ComSourceInterfaces("Rendario.XT.Instrument.gen.IDetectorEvents\0\0")]
    public class TLD3Class : ITLD3, TLD3, IDetectorEvents_Event, ITLD, IDetector
    {
        /// <summary>
        /// Each voltage control comes back as a ControlItemFloat interface through an out
        /// parameter, while each Default method returns a plain double.
        /// </summary>
        [DispId(20)]
        public virtual extern void ScintillatorVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Scintillator);
        [DispId(0x15)]
        public virtual extern void SuctionTubeVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat SuctionTube);
        [DispId(0x16)]
        public virtual extern void DefaultSuctionTubeVoltage(out double DefaultSuctionTube);
        [DispId(0x17)]
        public virtual extern void MirrorVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Mirror);
        [DispId(0x18)]
        public virtual extern void DefaultMirrorVoltage(out double DefaultMirror);
        [DispId(30)]
        public virtual extern void StageBiasVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat StageBias);
        [DispId(0x1f)]
        public virtual extern void DefaultStageBiasVoltage(out double DefaultStageBias);
        /// <summary>
        /// A call made through an ITLD reference lands on these explicit members and is forwarded
        /// to the COM object like the public versions.
        /// </summary>
        extern void ITLD.ScintillatorVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Scintillator);
        extern void ITLD.SuctionTubeVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat SuctionTube);
        extern void ITLD.DefaultSuctionTubeVoltage(out double DefaultSuctionTube);
        extern void ITLD.MirrorVoltage([Out, MarshalAs(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Mirror);
        extern void ITLD.DefaultMirrorVoltage(out double DefaultMirror);
        /// <summary>
        /// MethodCodeType.Runtime marks the getter body as runtime-supplied; it forwards to the COM
        /// object on each access.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Gain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Offset { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern bool IsSelectable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern enDetectorType Type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
    }
}
