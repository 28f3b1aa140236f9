/*
 * Declares COM interop contracts that let .NET code drive native instrument components: Poletip
 * accessory holders, stage positioning, quad segmented detectors, an IR camera detector class, raw
 * Eds event and trace subscriptions, reduced-area scan settings, resolution lists, restriction
 * geometries and retractable devices. Command interfaces are called on objects that the native
 * side supplies. The matching Events dispinterfaces are implemented by .NET sinks, which receive
 * callbacks by dispatch id. The delegates copy those callback signatures so they can back .NET
 * events. In each IUnknown or dual interface, member order fixes the native vtable slot each call
 * reaches, so members must not be reordered, inserted or removed.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("821643DB-3619-4139-BCBD-8DCCAE07DCDD")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPoletipAccessoryControl
    {
        
        /// <summary>
        /// Accessories are passed as BSTR names, the same kind of strings that GetHolderAccessory,
        /// GetAttachedAccessory and GetSupportedAccessories return.
        /// </summary>
        void LoadAccessoryToHolder([In()] uint holderId, [In()] [MarshalAs(UnmanagedType.BStr)] string accessory);
        
        void UnloadAccessoryFromHolder([In()] uint holderId);
        
        void Recovery();
        
        void AttachManually([In()] [MarshalAs(UnmanagedType.BStr)] string accessory);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHolderAccessory([In()] uint holderId);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttachedAccessory();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupportedAccessories();
        
        uint GetNumberOfHolders();
        
        /// <summary>
        /// Returns a raw signed byte with no conversion to bool, so callers compare the value
        /// themselves; IsAccessoryLoadableToHolder does the same.
        /// </summary>
        sbyte IsManualAttachAllowed();
        
        sbyte IsAccessoryLoadableToHolder([In()] uint Holder, [In()] [MarshalAs(UnmanagedType.BStr)] string accessory);
        
        enPLAState GetState();
        
        enStageStatus GetStatus();
    }
    
    [ComImport()]
    [Guid("051A2469-29C6-4CEA-AEBB-89E53E2BCF0E")]
    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPoletipAccessoryControlEvents
    {
        
        /// <summary>
        /// PreserveSig keeps this signature exactly as written, with no HRESULT-to-exception
        /// rewriting for the sink method.
        /// </summary>
        [PreserveSig()]
        [DispId(1)]
        void EvStateChanged(int eventID, enPLAState State);
        
        [PreserveSig()]
        [DispId(2)]
        void EvStatusChanged(int eventID, enStageStatus Status);
    }
    
    [ComImport()]
    [Guid("7E93557E-E955-46BA-87AB-B0CD3BA2794C")]
    [TypeLibType(4160)]
    public interface IPositioning2
    {
        
        [DispId(0x60020000)]
        byte[] GetState();
        
        /// <summary>
        /// Command takes a named operation with a binary payload and returns a binary result, while
        /// Command2 is the text-in, text-out form of the same name-based call.
        /// </summary>
        [DispId(0x60020001)]
        byte[] Command([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] byte[] inSA);
        
        [DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Command2([In()] [MarshalAs(UnmanagedType.BStr)] string bsName, [In()] [MarshalAs(UnmanagedType.BStr)] string input);
        
        [DispId(0x60020003)]
        byte[] GetBinaryMessage([In()] int Index);
    }
    
    [ComImport()]
    [Guid("C79DB996-5016-4C6A-A331-1AF8E583DF7C")]
    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPositioning2Events
    {
        
        [DispId(0x2305)]
        void OnPositioning2StateChanged([In()] int State);
        
        [DispId(0x2306)]
        void OnNewPositioningBinaryMessage([In()] int State);
    }
    
    [ComVisibleAttribute(false)]
    public delegate void IPositioning2Events_OnPositioning2StateChangedEventHandler([In()] int State);
    
    [ComVisibleAttribute(false)]
    public delegate void IPositioning2Events_OnNewPositioningBinaryMessageEventHandler([In()] int State);
    
    [ComImport()]
    [Guid("050DCD83-FFD4-4D9F-80C3-274E40FDB5B5")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPositioningExtendedControl
    {
        
        void ImageTrackZ([In()] double Speed);
        
        /// <summary>
        /// [In] with ref sends the struct by reference but marshals it only into the call, so
        /// changes made on the native side are not copied back.
        /// </summary>
        void ImageTrack([In()] ref ImagePos Position);
        
        /// <summary>
        /// Target goes in by reference. The outputs give the position actually aimed at, the
        /// expected travel time in seconds and a Limited value, so callers can compare ActualTarget
        /// with Target.
        /// </summary>
        void Move([In()] ref Position Target, [In()] int Flags, out Position ActualTarget, out float ExpectedTimeInSeconds, out int Limited);
        
        /// <summary>
        /// The optional MoveToCenter is filled in by the C# compiler, so a call that omits it
        /// passes true.
        /// </summary>
        void SetActiveStage([In()] enStageType stage, [In()] bool MoveToCenter = true);
    }
    
    [ComImport()]
    [Guid("CE0662AE-58C6-407B-8699-5258B76F04A4")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPostloadAction
    {
        
        [DispId(0x60010000)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60010001)]
        int UserSelectable { get; }
        
        /// <summary>
        /// The setup is written through ActionSetupStateSet and read back through ActionSetupState.
        /// These are two separate properties with their own dispatch ids, so both names must stay
        /// paired.
        /// </summary>
        [DispId(0x60010002)]
        PostLoadActionSetup ActionSetupStateSet { set; }
        
        [DispId(0x60010003)]
        PostLoadActionSetup ActionSetupState { get; }
        
        [DispId(0x60010004)]
        int Value { get; set; }
    }
    
    [ComImport()]
    [Guid("364FAC49-0904-4C0F-819A-7F15A1AF69FE")]
    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProgressEvents
    {
        
        [PreserveSig()]
        [DispId(1)]
        void OnInProgressChanged([In()] bool InProgress);
        
        [PreserveSig()]
        [DispId(2)]
        void OnProgressChanged([In()] int percent);
    }
    
    [ComVisibleAttribute(false)]
    public delegate void IProgressEvents_OnInProgressChangedEventHandler([In()] bool InProgress);
    
    [ComVisibleAttribute(false)]
    public delegate void IProgressEvents_OnProgressChangedEventHandler([In()] int percent);
    
    [ComImport()]
    [Guid("CFEF281F-1D6C-4A0B-A90E-2A2E2708409D")]
    [TypeLibType(4160)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IQuadBSD : ISegmentedDetector
    {
        
        /// <summary>
        /// SizeConst=6 marshals ChannelCombination as a native C-style array of six ints rather
        /// than a SAFEARRAY.
        /// </summary>
        [DispId(0x1a)]
        void SetChannelsSettings([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] int[] ChannelCombination);
        /// <summary>
        /// These members carry no DispId. On a dual interface their vtable slots follow declaration
        /// order after SetChannelsSettings, so the order B, A, C, D shown here is the order the
        /// native side sees.
        /// </summary>
        bool IsSelectable { get; }
        Segment B { get; }
        Segment A { get; }
        Segment C { get; }
        Segment D { get; }
    }
    
    [ComImport()]
    [Guid("C52F67D8-DAB2-4824-8448-65993E5AF7F5")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQuadBSD2
    {
        
        [DispId(1)]
        Segment A { get; }

        [DispId(2)]
        Segment b { get; }

        [DispId(3)]
        Segment C { get; }

        [DispId(4)]
        Segment D { get; }
        
        /// <summary>
        /// There is no MarshalAs here, so the interop default for array parameters applies, unlike
        /// the fixed six-element array in IQuadBSD.
        /// </summary>
        void SetSegmentsSettings([In()] int[] SegmentsSetting);
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6E8E69CD-202B-4B25-B64D-EF426A7E1BA7")]
    [ComSourceInterfaces("Rendario.XT.Instrument.gen.IIRDetectorEvents\0Rendario.XT.Instrument.gen.IDetectorEvents\0\0" +
        "")]
    [ComImport()]
    public class IRCameraDetectorClass : IIRCameraDetector, IRCameraDetector, IIRDetectorEvents_Event, IDetector, IDetectorEvents_Event
    {
        
        /// <summary>
        /// The extern members have no managed body. The runtime forwards each call to the
        /// underlying COM object, and the InternalCall/Runtime MethodImpl on the getters below
        /// marks them the same way.
        /// </summary>
        [DispId(0x17)]
        public virtual extern void CalculateBackgroundCorrection();
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Gain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Offset { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern bool IsSelectable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
        public virtual extern enDetectorType Type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
    }
    
    [ComImport()]
    [Guid("4EFAB175-1E26-49EB-8E20-EA93D2CAF693")]
    [TypeLibType(64)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRawEdsControl
    {
        
        /// <summary>
        /// Each Subscribe has an Unsubscribe partner that takes the same client interface, so the
        /// same object passed to subscribe should be passed again to end delivery.
        /// </summary>
        [DispId(0x60010000)]
        void SubscribeEdsEventsAcquisition([In()] [MarshalAs(UnmanagedType.Interface)] IEdsEventsAcquisition Client);
        
        [DispId(0x60010001)]
        void UnsubscribeEdsEventsAcquisition([In()] [MarshalAs(UnmanagedType.Interface)] IEdsEventsAcquisition Client);
        
        [DispId(0x60010002)]
        void SubscribeEdsTraceAcquisition([In()] [MarshalAs(UnmanagedType.Interface)] IEdsTraceAcquisition Client);
        
        [DispId(0x60010003)]
        void UnsubscribeEdsTraceAcquisition([In()] [MarshalAs(UnmanagedType.Interface)] IEdsTraceAcquisition Client);
        
        [DispId(0x60010004)]
        bool EdsEventsEnabled { [DispId(0x60010004)] get; [DispId(0x60010004)] set; }
 
        [DispId(0x60010005)]
        bool EdsTraceEnabled { [DispId(0x60010005)] get; [DispId(0x60010005)] set; }

        /// <summary>
        /// In C# this is an indexer by channel. IndexerName makes it visible to other .NET
        /// languages as a property named TraceSource.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("TraceSource")]
        [DispId(0x60010006)]
        _enEdsTraceSource this[[In()] int channel] { [DispId(0x60010006)] get; [DispId(0x60010006)] set; }

        [DispId(0x60010007)]
        int NumTraceChannels { [DispId(0x60010007)] get; [DispId(0x60010007)] set; }
    }
    
    [ComImport()]
    [Guid("DD170951-CAF1-4CBF-96E0-800C73537F50")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRedoDriftCorrectionRescanImage
    {
        
        [DispId(0x60010000)]
        bool RedoRescan { get; set; }
    }
    
    [ComImport()]
    [Guid("30D77445-4095-4550-9AF2-7E83940FF0DC")]
    [TypeLibType(4160)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IReducedAreaSettings
    {
        
        [DispId(4)]
        void GetResolution(out int Width, out int Height, out int Depth);
        
        [DispId(5)]
        void SetResolution([In()] int Width, [In()] int Height, [In()] int Depth);
        
        /// <summary>
        /// The bounds come in the order Left, Right, Top, Bottom, not left-top-right-bottom.
        /// SetPosition and OnPositionChanged use the same order, so mixing up arguments swaps
        /// horizontal and vertical edges.
        /// </summary>
        [DispId(11)]
        void GetPosition(out double Left, out double Right, out double Top, out double Bottom);
        
        [DispId(12)]
        void SetPosition([In()] double Left, [In()] double Right, [In()] double Top, [In()] double Bottom);
    }
    
    [ComImport()]
    [Guid("9137211C-2462-4515-A567-6F4D78BDA1A7")]
    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReducedAreaSettingsEvents
    {
        
        [DispId(1)]
        void OnResolutionChanged([In()] int Width, [In()] int Height, [In()] int Depth);
        
        [DispId(2)]
        void OnPositionChanged([In()] double Left, [In()] double Right, [In()] double Top, [In()] double Bottom);
    }

    [ComVisibleAttribute(false)]
    public delegate void IReducedAreaSettingsEvents_OnResolutionChangedEventHandler([In()] int Width, [In()] int Height, [In()] int Depth);

    [ComVisibleAttribute(false)]
    public delegate void IReducedAreaSettingsEvents_OnPositionChangedEventHandler([In()] double Left, [In()] double Right, [In()] double Top, [In()] double Bottom);
    
    [ComImport()]
    [Guid("6C9C987F-A06A-4FDF-8B48-EB8DCBA29694")]
    [TypeLibType(4160)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IResolutions : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Dispatch id -4 is the standard COM new-enumerator id. The custom marshaler turns the
        /// native IEnumVARIANT into a .NET IEnumerator, which lets foreach work over ScanResolution
        /// items.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(0)]
        ScanResolution this[[In()] int Index] { get; }

        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// Looks up a resolution by its width and height and returns an index for use with the
        /// Index-based indexer.
        /// </summary>
        [DispId(2)]
        int GetResolutionIndex([In()] int Width, [In()] int Height);
    }
    
    [ComImport()]
    [Guid("441F3D9C-9397-4EBF-9B78-D93BB50EF4EE")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRestrictionGeometry
    {
        
        [DispId(0x60010000)]
        RestricitonGeometryType Type { get; }
    }
    
    [ComImport()]
    [Guid("203C828A-877D-4084-9E5D-542207CCA93E")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRestrictionGeometryFactory
    {
        
        /// <summary>
        /// Both factory methods take a limits value and return a new geometry interface pointer,
        /// marshaled as an interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IHyperCubeRestrictionGeometry CreateHyperCubeGeometry([In()] AllowedPositionRange __MIDL__IRestrictionGeometryFactory0000);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IHyperCylindricRestrictionGeometry CreateHyperCylindricGeometry([In()] HyperCylindricLimits __MIDL__IRestrictionGeometryFactory0001);
    }
    
    [ComImport()]
    [Guid("84EED4D9-1C07-495F-88F2-422DC1703781")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRetractableDetector : IRetractableDevice
    {
        
        /// <summary>
        /// Insert and Retract are repeated with new so that they take the first slots of this
        /// interface's own layout. A COM-imported interface gets no vtable slots from its base, so
        /// GetConnected follows them.
        /// </summary>
        new void Insert();
        
        new void Retract();
        
        enDetectorType GetConnected();
    }
    
    [ComImport()]
    [Guid("D1C91F96-E6DB-461F-8971-22DBE74F5E25")]
    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [System.Reflection.DefaultMember("OnStateChanged")]
    public interface IRetractableDetectorEvents
    {
        
        [DispId(0)]
        void OnStateChanged([In()] RetractableDeviceState State);
        
        [DispId(1)]
        void OnInsertAllowedChanged([In()] bool InsertAllowed);
        
        [DispId(2)]
        void OnRetractAllowedChanged([In()] bool RetractAllowed);
        
        [DispId(3)]
        void OnConnectedChanged([In()] enDetectorType detectorType);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these handler delegates out of what COM sees. Each one copies the
    /// parameter list of its event method so it can serve as the handler type of a .NET event.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void IRetractableDetectorEvents_OnStateChangedEventHandler([In()] RetractableDeviceState State);
    
    [ComVisibleAttribute(false)]
    public delegate void IRetractableDetectorEvents_OnInsertAllowedChangedEventHandler([In()] bool InsertAllowed);
    
    [ComVisibleAttribute(false)]
    public delegate void IRetractableDetectorEvents_OnRetractAllowedChangedEventHandler([In()] bool RetractAllowed);
    
    [ComVisibleAttribute(false)]
    public delegate void IRetractableDetectorEvents_OnConnectedChangedEventHandler([In()] enDetectorType detectorType);
    
    [ComImport()]
    [Guid("8E9A3449-2BD1-4E10-96E4-C144CB8D9D88")]
    [TypeLibType(256)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRetractableDevice
    {
        
        void Insert();
        
        void Retract();
        /// <summary>
        /// InsertAllowed and RetractAllowed let callers check in advance whether Insert or Retract
        /// is allowed. IRetractableDetectorEvents reports their changes, along with State.
        /// </summary>
        bool InsertAllowed { get; }

        bool RetractAllowed { get; }

        RetractableDeviceState State { get; }
    }

}
