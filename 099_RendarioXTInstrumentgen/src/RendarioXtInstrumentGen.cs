using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Rendario.XT.Instrument.gen {

    /// <summary>
    /// Because of ClassInterfaceType.None, no class interface is generated, so callers reach these
    /// members only through the implemented interfaces. The ComSourceInterfaces string is a
    /// double-null-terminated list naming the event interface the runtime sinks for
    /// IImageDataSourceEvents_Event.
    /// </summary>
    [ComImport]
    [Guid("E3D6F626-A10B-48AC-915C-D511BE409D75")]
    [ClassInterface((short)0)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IImageDataSourceEvents\0\0")]
    public class ImageDataSourceClass : IImageDataSource, ImageDataSource, IImageDataSourceEvents_Event {
        /// <summary>
        /// InternalCall on an extern method means there is no managed body: the runtime forwards
        /// the call to the COM object. DispIds must match the type library, or late-bound callers
        /// reach the wrong member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Start();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Stop();

        /// <summary>
        /// Both arguments cross as COM types, a BSTR and an interface pointer, so Detector must be
        /// a COM-visible IDetector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void AttachDetector([In] [MarshalAs(UnmanagedType.BStr)] string DetectorApplication, [In] [MarshalAs(UnmanagedType.Interface)] IDetector Detector);

        /// <summary>
        /// The result is marshalled as a plain int, not a bool, so callers have to compare it
        /// themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int IsDetectorApplicationActive([In] [MarshalAs(UnmanagedType.BStr)] string DetectorApplication);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void AttachImage([In] [MarshalAs(UnmanagedType.Interface)] ImageSource Image);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void RestartFilter();

        /// <summary>
        /// The DispId jumps to 63 here. The numbering comes from the type library and is not
        /// sequential, so don't renumber it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void AttachDetectorConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string DetectorApplication, [In] [MarshalAs(UnmanagedType.Interface)] IDetectorConfiguration DetectorConfiguration);
        public virtual extern IDetector AttachedDetector { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern enDBBeamType BeamType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern IFilter Filter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern IFilter FilterFullFrame { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern IFilter FilterRealTimeMonitor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern IFilter FilterReducedArea { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Gain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Offset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern GrabFrameAction GrabFrame { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern ImageSource ImageSource { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern ILUT LUT { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern MixParameters MixParameters { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern int ObjectID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern enDataSourceState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// This is an enumerable collection of data sources whose enumeration and bulk start/stop run
    /// in the COM server.
    /// </summary>
    [ComImport]
    [Guid("EBBF690C-26FE-4957-A1A7-3513B8D63AD6")]
    [ClassInterface((short)0)]
    public class ImageDataSourcesClass : IImageDataSources, ImageDataSources, IEnumerable {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which lets foreach work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The argument goes out as a VARIANT, so a managed array passed here is marshalled as a
        /// SAFEARRAY inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void MultipleStart([In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfDataSources);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void MultipleStop([In] [MarshalAs(UnmanagedType.Struct)] object SafeArrayOfDataSources);
    }

    /// <summary>
    /// Sequential layout with Pack 8 must mirror the native struct. Reordering, adding or retyping
    /// fields breaks every call that passes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ImagePos {
        public double x;
        public double y;
    }

    /// <summary>
    /// The large DispIds on these simulator classes come from the type library and must be kept
    /// exactly as they are.
    /// </summary>
    [ComImport]
    [ClassInterface((short)0)]
    [Guid("293D7CA8-C2FD-48D1-BA56-56360FC5E3D4")]
    public class ImageSimulator2Class : IImageSimulator2, ImageSimulator2 {
        /// <summary>
        /// An image buffer is addressed by the pair of acquisition channel and scan connection
        /// index, and the same pair must be used for Get and Set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678274)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678275)]
        public virtual extern void SetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex, [In] [MarshalAs(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678276)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetImageDataSourceBuffer([In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource pImageDataSource);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610678277)]
        public virtual extern void SetImageDataSourceBuffer([In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource pImageDataSource, [In] [MarshalAs(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);
    }

    /// <summary>
    /// This class exposes the same buffer members as ImageSimulator2Class under different DispIds,
    /// and adds an event source.
    /// </summary>
    [Guid("0C052F0D-99A3-41D3-B9BC-7294DD5731A2")]
    [ComImport]
    [ClassInterface((short)0)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IImageSimulator3Events\0\0")]
    public class ImageSimulator3Class : IImageSimulator3, ImageSimulator3, IImageSimulator3Events_Event {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex, [In] [MarshalAs(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetImageDataSourceBuffer([In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource pImageDataSource);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void SetImageDataSourceBuffer([In] [MarshalAs(UnmanagedType.Interface)] ImageDataSource pImageDataSource, [In] [MarshalAs(UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImage2 ppIImage);
    }

    [ComImport]
    [Guid("DA7D0099-9AD3-4056-A4EE-29D68FE8F0F1")]
    [ClassInterface((short)0)]
    public class ImageSimulatorClass : IImageSimulator, ImageSimulator {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.Imaging.gen.IRawImage2 GetImageBuffer([In] int nAcquisitionChannel, [In] int nScanConnectionIndex);

        /// <summary>
        /// This refreshes by scan connection index alone. Unlike GetImageBuffer it takes no
        /// acquisition channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void UpdateImageBuffer([In] int nScanConnectionIndex);
    }

    [Guid("20D68779-6249-4937-B8AA-9EAFA99B566A")]
    [ClassInterface((short)0)]
    [ComImport]
    public class ImageSourceClass : IImageSource, ImageSource {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PersistableImage GetImageCopy();

        /// <summary>
        /// TypeLibFunc 0x40 marks the function hidden in the type library. It stays callable but is
        /// kept out of browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Rendario.XT.Imaging.gen.IImagePipeline GetFilter([In] Rendario.XT.Imaging.gen.ImagePipelineComponent_Type FilterType);
        public virtual extern Rendario.XT.Imaging.gen.CompositeImage Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Memento Memento { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    [ClassInterface((short)0)]
    [ComImport]
    [Guid("511BDA45-5237-4FAD-9DE4-D31FB76A1600")]
    public class InfraredBeamClass : IInfraredBeam, InfraredBeam {
        /// <summary>
        /// SpecialName with a get_ prefix declares a parameterized property getter, which C# cannot
        /// state as a property. Callers invoke it as a method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [SpecialName]
        public virtual extern double get_ExpectedBeamDiameter([In] double HV, [In] double Spot, [In] double ApertureDiameter);
    }

    [Guid("14D26FC1-E2F5-435C-890C-EA3E8A610C6E")]
    [ClassInterface((short)0)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IPlaInsertTypeModeEvents\0\0")]
    [ComImport]
    public class InstalledPLAControlClass : IControlItemInstalledPLAMode, InstalledPLAControl, IPlaInsertTypeModeEvents_Event {
        /// <summary>
        /// The default of 0 is the first value of enCallType, written as a literal because
        /// attribute-free enum defaults compile to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetTargetValue([In] enPla1InsertType State, [In] Rendario.XT.Common.gen.enCallType CallType = 0);
    }

    [Guid("9978A22E-A793-4ED0-82A6-1507259CE028")]
    [ClassInterface((short)0)]
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.ICPBeamEvents\0\0")]
    public class IonBeamClass : IIonBeam, IonBeam, ICPBeamEvents_Event {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [SpecialName]
        public virtual extern double get_ExpectedBeamDiameter([In] double HV, [In] double Spot, [In] double ApertureDiameter);

        /// <summary>
        /// This getter is indexed by beam current index, while get_MeasuredBeamCurrent takes an
        /// aperture index. The two index spaces are distinct.
        /// </summary>
        [SpecialName]
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_BeamDefinitionApertureDiameter([In] int BeamCurrentIndex);

        [SpecialName]
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_ExpectedBeamCurrentForBCIndex([In] double HV, [In] int BeamCurrentIndex);

        [DispId(32)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_ExpectedBeamDiameterForBCIndex([In] double HV, [In] int BeamCurrentIndex);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_MeasuredBeamCurrent([In] double HV, [In] int ApertureIndex);

        /// <summary>
        /// This needs both indices, so a beam current index and an aperture index select one
        /// measurement.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern double get_MeasuredBeamCurrentForBCIndex([In] double HV, [In] int BeamCurrentIndex, [In] int ApertureIndex);
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat HV { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_ExpectedBeamCurrent([System.Runtime.InteropServices.In] double HV, [System.Runtime.InteropServices.In] double Spot, [System.Runtime.InteropServices.In] double ApertureDiameter);
    }

    /// <summary>
    /// TypeLibType 0x1040 marks a dual, dispatchable interface, reachable both by vtable and by
    /// IDispatch.
    /// </summary>
    [Guid("57E48D90-782F-483D-A662-1A095A24320D")]
    [TypeLibType((short)0x1040)]
    [ComImport]
    public interface IxTDetectors : IEnumerable {
        /// <summary>
        /// This is declared new so it hides IEnumerable.GetEnumerator and is bound to the COM
        /// new-enum DispId.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly.
        /// </summary>
        [DispId(0)]
        IDetector this[[In] int nIndex] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1)]
        int Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// This must match the native jog struct field for field, in this order, with Pack 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct JogParameters {
        public Coordinates velocityVector;
        public CoordinateSystemType Coordinates;
        public CoordinateMask mask;
        public NavigationViewType forView;
    }

    /// <summary>
    /// The values are implicit ordinals starting at 0 and cross to native code as integers.
    /// Inserting a member shifts every later value.
    /// </summary>
    public enum JoggingState {
        JoggingState_Idle,
        JoggingState_WithinLimits,
        JoggingState_ApproachingLimits,
        JoggingState_ReachedLimits,
    }

    [ClassInterface((short)0)]
    [Guid("AA5FC0AF-8980-4DFC-A301-96F69A2A497B")]
    [ComImport]
    public class LMISClass : ILMIS, LMIS {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void InstalledNew();
    }

    [ClassInterface((short)0)]
    [Guid("9A79DEA9-A206-4102-AE63-AC56BA7342E7")]
    [ComImport]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.ILeakCurrentPredictorEvents\0\0")]
    public class LeakCurrentPredictorClass : ILeakCurrentPredictor, LeakCurrentPredictor, ILeakCurrentPredictorEvents_Event {
        /// <summary>
        /// This has no DispId, so it is reached through the vtable only. The pattern list is passed
        /// as a raw IUnknown and is not type-checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetLeakCurrentIncrease([In] [MarshalAs(UnmanagedType.IUnknown)] object patternListEx);
    }

    public enum LeakCurrentPredictorEventIDs {
        event_LeanCurrentPredictor_ValueChanged = 0x1,
    }

    [Guid("F2122CFA-BA7B-4195-92AD-4EB93E1CDD21")]
    [ClassInterface((short)0)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.ILevelingStateControlEvents\0\0")]
    [ComImport]
    public class LevelingSystemLevelingStateClass : ILevelingStateControl, LevelingSystemLevelingState, ILevelingStateControlEvents_Event, _ILevelingStateControlTest {
        /// <summary>
        /// SetTargetValue is the member with a DispId. The members below it come from
        /// _ILevelingStateControlTest and are vtable-only.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTargetValue([In] enLevelingState State, [In] Rendario.XT.Common.gen.enCallType CallType = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] enLevelingState State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StateName([In] enLevelingState State);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStateByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Allowed is marshalled with the default bool rules for COM methods, not as a one-byte
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStateAllowed([In] enLevelingState State, [In] bool Allowed);
    }

    public enum LimitsEvaluationStrategy {
        LimitsEvaluationStrategy_MoveOnlyWithinLimits,
        LimitsEvaluationStrategy_MoveToLimits,
    }

    [Guid("BDA3CF8A-B227-48A0-8C61-08C1B2C53436")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.ILineModeSettingsEvents\0\0")]
    [ComImport]
    [ClassInterface((short)0)]
    public class LineModeSettingsClass : ILineModeSettings, LineModeSettings, ILineModeSettingsEvents_Event {
        /// <summary>
        /// All three values are written by the server through out parameters. They come back as
        /// integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void GetResolution(out int Width, out int Height, out int Depth);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SetResolution([In] int Width, [In] int Height, [In] int Depth);
        public virtual extern double Position { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// The values are explicit, so the order of these members does not affect them.
    /// </summary>
    public enum LinkingZtoWorkingDistanceState {
        LinkingZtoWorkingDistanceState_Unlinked = 0,
        LinkingZtoWorkingDistanceState_Linked = 1,
        LinkingZtoWorkingDistanceState_RecommendedToLink = 2,
    }

    /// <summary>
    /// UNKNOWN is -1 and forces the implicit values that follow to begin at 0, so NONE is 0 and
    /// OTHEROMCLIENT is 5.
    /// </summary>
    public enum LoadlockAccessClient {
        LoadlockAccess_CLIENT_UNKNOWN = -1,
        LoadlockAccess_CLIENT_NONE,
        LoadlockAccess_CLIENT_XTPLATFORM,
        LoadlockAccess_CLIENT_3RDPARTYEXCHANGE,
        LoadlockAccess_CLIENT_WIZSTEPS,
        LoadlockAccess_CLIENT_OMTEST,
        LoadlockAccess_CLIENT_OTHEROMCLIENT,
        /// <summary>
        /// This jumps to 64, away from the sequential client codes. Adding clients above
        /// OTHEROMCLIENT must not reach 64.
        /// </summary>
        LoadlockAccess_CLIENT_SETOFFSET = 64,
    }

    public enum LoadlockAccessEvents {
        evLoadlockAccess_ClientChanged,
    }

    [ClassInterface((short)0)]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.ILoadlockExchangeDeviceEvents\0\0")]
    [ComImport]
    [Guid("B58F46DE-5C0E-4331-9658-2A96FCB17894")]
    public class LoadlockExchangeDeviceClass : ILoadlockExchangeDevice, LoadlockExchangeDevice, ILoadlockExchangeDeviceEvents_Event, IExchangeDevice {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ExchangeDeviceState GetState();
    }

    public enum LoadlockExchangeDeviceEventIds {
        LoadlockExchangeDeviceEventIds_LoadlockExchangeStateChanged = 1,
    }

    /// <summary>
    /// These are implicit ordinals from 0 through 9, matching the native state codes. Keep the
    /// member order fixed.
    /// </summary>
    public enum LoadlockExchangeDeviceState {
        LoadlockExchangeDeviceState_LoadlockIdle,
        LoadlockExchangeDeviceState_LoadlockVerifyHolder,
        LoadlockExchangeDeviceState_LoadlockPrepare,
        LoadlockExchangeDeviceState_LoadlockPumping,
        LoadlockExchangeDeviceState_LoadlockOpening,
        LoadlockExchangeDeviceState_LoadlockLoading,
        LoadlockExchangeDeviceState_LoadlockUnloading,
        LoadlockExchangeDeviceState_LoadlockClosing,
        LoadlockExchangeDeviceState_LoadlockVenting,
        LoadlockExchangeDeviceState_LoadlockFinish,
    }
}
