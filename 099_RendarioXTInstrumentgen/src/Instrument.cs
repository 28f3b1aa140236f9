/*
 * Managed bindings to native COM components for instrument control: capacitive probe calibration
 * and settings, colour blending, colour SEM spectrum sources and engine management, column
 * control, a frame acquisition action and a stage device. Each ComImport interface is bound to its
 * native counterpart by its Guid, so casting a COM object to one of these types issues a
 * QueryInterface and every call then goes through the runtime-callable wrapper. Dual interfaces
 * are called early-bound through vtable slots in declaration order, while the dispatch-only event
 * interfaces are matched purely by DispId. Each event method has a delegate type of the same
 * signature for managed handlers.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.Imaging.gen;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Imaging.gen;

    /// <summary>
    /// The Guid must equal the native interface identifier, because QueryInterface with it is what
    /// makes the cast from a COM object succeed or fail.
    /// </summary>
    [ComImport, Guid("e059724f-24ac-42cb-823c-f8e4cd6d269d"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICapProbeCalibration
    {
        /// <summary>
        /// These methods return void and hand results back only through out parameters; the interop
        /// layer still checks each native HRESULT and turns a failure into a COMException.
        /// </summary>
        [DispId(1)]
        void AddCalibration([In] double tiltAngle, [In] double sensitivity);
        [DispId(2)]
        void GetCalibrationCount(out int Value);
        [DispId(3)]
        void GetCalibration([In] int valueID, out double tiltAngle, out double sensitivity);
        [DispId(4)]
        void DeleteCalibration([In] int valueID);
        [DispId(5)]
        void DeleteAllCalibrations();
        [DispId(6)]
        void IsCalibrated([In] double tiltAngle, out bool IsCalibrated, out double sensitivity);
        [DispId(7)]
        void GetValueWithStatistics([In] int nSamples, out double meanVal, out double sigmaVal, out double maxVal, out double minVal);
        [DispId(8)]
        void IsTrained([In] double tiltAngle, out bool IsTrained, out double trainedValue, out bool isWDAvailable, out double wd);
        [DispId(9)]
        void UpdateTrainedValue([In] double tiltAngle, [In] bool IsTrained, [In] double trainedValue, [In] bool isWDAvailable, [In] double wd);
    }

    /// <summary>
    /// With no DispIds, members of this dual interface are reached by vtable position, so inserting
    /// or reordering methods shifts every later slot and routes calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("1b152644-6aff-47fc-a159-b80b3b146f03"), TypeLibType((short) 0x100), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICapProbeSettings
    {
        /// <summary>
        /// With no MarshalAs, the struct array crosses the boundary in the default COM array form,
        /// a SAFEARRAY.
        /// </summary>
        CapProbeVoltagesTablePair[] GetVoltagesTable();
        void SetVoltagesTable([In] CapProbeVoltagesTablePair[] table);
    }
    
    [ComImport, Guid("cc447577-bc53-44b7-90e8-a3226dcfe05f"), TypeLibType((short) 0x1040), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICapProbe
    {
        /// <summary>
        /// The DispId is used only by late-bound callers; early-bound managed calls use the
        /// member's vtable slot instead.
        /// </summary>
        [DispId(4)]
        void ResetTrainedValues();
    }

    /// <summary>
    /// The native source fires events by calling Invoke on a connected sink with these DispIds, so
    /// the ids and parameter types must match the native dispinterface exactly.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, Guid("9d949c6a-855f-4d9e-9325-d57d845053fc"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IChargeNeutralizerEvents
    {
        [DispId(1)]
        void OnChargeNeutralizerStateChanged([In] enChargeNeutralizerState State);
    }
    /// <summary>
    /// ComVisible(false) keeps the delegate out of any exported type library; it exists only to
    /// give managed handlers a signature matching the event method.
    /// </summary>
    [ComVisible(false)]
    public delegate void IChargeNeutralizerEvents_OnChargeNeutralizerStateChangedEventHandler([In] enChargeNeutralizerState State);
    
    [ComImport, Guid("9db81a97-e77d-4f66-acbb-3c5e7d287629"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x100)]
    public interface IColorBlend
    {
        void Enable();
        void Disable();
        void SetColorBlendPercentage([In] double Value);
        double GetColorBlendPercentage();
    }

    [ComImport, Guid("69cada59-9df6-4d50-8f22-6074b22adc3b"), TypeLibType((short) 0x100), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColorSemContextBoundParameters
    {
        /// <summary>
        /// Called with a CoColorSemContextBoundParameters argument, overload resolution picks this
        /// native comparison over object.Equals(object), which would compare only the wrappers.
        /// </summary>
        bool Equals([In, MarshalAs(UnmanagedType.Interface)] CoColorSemContextBoundParameters other);
    }

    [TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("d0d0a0f6-f087-4486-a3aa-69bbe479ed17"), ComImport]
    public interface IColorSemContextEvents
    {
        [DispId(1)]
        void EngineReplaced([MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(2)]
        void ContextInvalidated();
    }
    [ComVisible(false)]
    public delegate void IColorSemContextEvents_ContextInvalidatedEventHandler();
    [ComVisible(false)]
    public delegate void IColorSemContextEvents_EngineReplacedEventHandler([MarshalAs(UnmanagedType.BStr)] string Name);

    [ComImport, Guid("487d0e16-214c-491a-a598-57bd5971ac4d"), TypeLibType((short) 0x100), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColorSemEdsSource
    {
        void Reset();
        /// <summary>
        /// A single call returns the counts array and, through an out interface pointer, the
        /// metadata object that describes it.
        /// </summary>
        uint[] GetSpectrum([In] enScanMode Mode, [MarshalAs(UnmanagedType.Interface)] out CoColorSemSpectrumMetadata metadata);
        void GetSpectrumBasicInfo([In] enScanMode Mode, out ulong TotalCounts, out double AcquisitionTime);
        uint[] GetSpectrumDynamicInfo([In] enScanMode Mode, [MarshalAs(UnmanagedType.Interface)] out CoColorSemSpectrumDynamicInfo info);
        uint[] GetSpectrumBinned([In] enScanMode Mode, [In] uint binning, [MarshalAs(UnmanagedType.Interface)] out CoColorSemSpectrumMetadata metadata);
        /// <summary>
        /// Width and Height carry no [In] attribute, which changes nothing for by-value uints; mask
        /// is passed in as an array.
        /// </summary>
        void SetSpectrumMask([In] enScanMode Mode, uint Width, uint Height, [In] uint[] mask);
        void ClearSpectrumMask([In] enScanMode Mode);
    }

    [Guid("f65c7f87-5eb1-446f-94a3-ed0c0cbd8cb5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IColorSemEdsSourceEvents
    {
        [DispId(1)]
        void StateChanged();
    }
    [ComVisible(false)]
    public delegate void IColorSemEdsSourceEvents_StateChangedEventHandler();
    
 
    [Guid("655280f9-9394-45b7-8513-b3945d893b72"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x100)]
    public interface IColorSemEmsaUtils
    {
        /// <summary>
        /// The result is a runtime-callable wrapper over an IUnknown pointer, and it can be passed
        /// straight back to AddTauMetadataToEmsa typed as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateEmsaFromSpectrum([In, MarshalAs(UnmanagedType.Interface)] CoColorSemSpectrumMetadata metadata, [In] uint[] energies);
        void AddTauMetadataToEmsa([In, MarshalAs(UnmanagedType.IUnknown)] object emsa);
    } 

    [ComImport, Guid("7375fe0e-b045-4402-88f2-231b45a8cb8c"), TypeLibType((short) 0x100), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColorSemEngineSelector
    {
        /// <summary>
        /// Interop copies the returned BSTR into a managed string and frees the native buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttachedEngine();
        void AttachEngine([In, MarshalAs(UnmanagedType.BStr)] string Name);
        void DetachEngine();
        bool IsEngineAttached();
    }
    
    /// <summary>
    /// EngineAttached has DispId 2 and is declared before EngineDetached with DispId 1; for a
    /// dispinterface only the ids matter, so declaration order here has no effect.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("09575be8-a119-4796-9bec-2c0e4fa55a56"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IColorSemEngineSelectorEvents
    {
        [DispId(2)]
        void EngineAttached();
        [DispId(1)]
        void EngineDetached();
    }
    [ComVisible(false)]
    public delegate void IColorSemEngineSelectorEvents_EngineAttachedEventHandler();
    [ComVisible(false)]
    public delegate void IColorSemEngineSelectorEvents_EngineDetachedEventHandler();

    [ComImport, Guid("53877e84-cdca-4ea7-bee5-f78098634caf"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short) 0x100)]
    public interface IColorSemManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        CoColorSemContext GetActiveContext();
        ColorSemEngineInfo[] GetAvailableEngines();
        string[] GetActiveEngines();
        /// <summary>
        /// A managed object passed as request reaches native code through a COM-callable wrapper,
        /// since the parameter is marshaled as IUnknown.
        /// </summary>
        void ActivateEngine([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.IUnknown)] object request);
        void DeactivateEngine([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    [Guid("6746a8d9-1552-4dca-ab25-8781a661a57e"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IColorSemManagerEvents
    {
        [DispId(1)]
        void ActiveContextChanged();
        [DispId(2)]
        void ActiveEnginesChanged();
    }
    [ComVisible(false)]
    public delegate void IColorSemManagerEvents_ActiveContextChangedEventHandler();
    [ComVisible(false)]
    public delegate void IColorSemManagerEvents_ActiveEnginesChangedEventHandler();

    [TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("dc6b9204-95ae-48c1-8f3b-07af5e918147"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IColorSemSettingsEvents
    {
        [DispId(1)]
        void ContextCreationEnabledChanged();
        [DispId(2)]
        void ObjectBasedSegmentationEnabledChanged();
        [DispId(3)]
        void GrossCountEngineBinningChanged();
        [DispId(4)]
        void RawEdsStreamPersistingEnabledChanged();
    }
    [ComVisible(false)]
    public delegate void IColorSemSettingsEvents_ContextCreationEnabledChangedEventHandler();
    [ComVisible(false)]
    public delegate void IColorSemSettingsEvents_GrossCountEngineBinningChangedEventHandler();
    [ComVisible(false)]
    public delegate void IColorSemSettingsEvents_ObjectBasedSegmentationEnabledChangedEventHandler();
    [ComVisible(false)]
    public delegate void IColorSemSettingsEvents_RawEdsStreamPersistingEnabledChangedEventHandler();

    [ComImport, Guid("81da3243-2e25-47d9-a3f5-be019a8116e9"), TypeLibType((short) 0x100), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColumnControl
    {
        void SetBeamCurrentIndexAndHighVoltage([In] int Index, [In] double Voltage);
    }

    /// <summary>
    /// Without an InterfaceType attribute this interface defaults to dual. COM interop does not lay
    /// out base interface methods in a derived interface's vtable, so the members of IAction are
    /// redeclared with new ahead of StartEx, and their order fixes the slot positions.
    /// </summary>
    [Guid("6deae095-3f8d-404a-9fcf-b3dd772a42ba"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICompleteFrameAction : IAction
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime marks these methods as having no managed body;
        /// the runtime dispatches each call to the COM object.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Start([In] enCallType CallType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        new void Abort();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Cancel();
        /// <summary>
        /// Late-bound callers reach StartEx by DispId 20; early-bound calls use the slot that
        /// follows the redeclared base members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void StartEx([In] int FrameCount, [In] enCallType CallType);
    }

    /// <summary>
    /// DispIds 300 and 301 must equal the ids the native source passes to Invoke, or the sink never
    /// receives these calls.
    /// </summary>
    [Guid("64ad3325-93d2-451b-840b-016dc3366f65"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ICompustageActiveRodEvents
    {
        [DispId(300)]
        void ActiveRodChanged([In, MarshalAs(UnmanagedType.BStr)] string ActiveRod);
        [DispId(301)]
        void AvailableRodsChanged();
    }
    [ComVisible(false)]
    public delegate void ICompustageActiveRodEvents_AvailableRodsChangedEventHandler();

    /// <summary>
    /// Every axis argument and result is a CoordinateMask passed by value, so a mask read from
    /// GetHomeableAxes or GetLockedAxes can be handed straight to HomeAxes or SetLockedAxes.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("2701e414-a385-45f5-8da3-0ac77138662d"), TypeLibType((short) 0x100)]
    public interface ICompustageDevice
    {
        void Stop();
        CoordinateMask GetHomedAxes();
        CoordinateMask GetHomeableAxes();
        void HomeAxes([In] CoordinateMask mask);
        CoordinateMask GetLockedAxes();
        void SetLockedAxes([In] CoordinateMask lockedAxes);
        void PrepareForUnload();
        void PrepareForLoad();
    }

    [Guid("4cc10b65-a614-40c6-82d8-744a317400e0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface ICompustageDeviceEvents
    {
        [DispId(1)]
        void StateChanged([In] CompustageState newState);
        [DispId(2)]
        void HomedAxesChanged([In] CoordinateMask lockedAxes);
        [DispId(3)]
        void LockedAxesChanged([In] CoordinateMask lockedAxes);
        [DispId(4)]
        void RodStateChanged([In] CompustageRodState RodState);
        [DispId(5)]
        void HomeableAxesChanged([In] CoordinateMask homeableAxes);
        [DispId(6)]
        void HomingInProgressChanged([In] bool InProgress);
        /// <summary>
        /// Nothing here bounds progressPercent; handlers receive whatever int the source sends.
        /// </summary>
        [DispId(7)]
        void HomingProgressChanged([In] int progressPercent);
    }
    /// <summary>
    /// These delegates are declared in name order rather than DispId order, which is harmless
    /// because delegate types have no slot or id binding.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_HomeableAxesChangedEventHandler([In] CoordinateMask homeableAxes);
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_HomedAxesChangedEventHandler([In] CoordinateMask lockedAxes);
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_HomingInProgressChangedEventHandler([In] bool InProgress);
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_HomingProgressChangedEventHandler([In] int progressPercent);
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_LockedAxesChangedEventHandler([In] CoordinateMask lockedAxes);
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_RodStateChangedEventHandler([In] CompustageRodState RodState);
    [ComVisible(false)]
    public delegate void ICompustageDeviceEvents_StateChangedEventHandler([In] CompustageState newState);
}
