/*
 * Declares managed views of a native COM component's optics-alignment interfaces so that .NET code
 * can call them through runtime callable wrappers. Every interface is IUnknown-based, so calls go
 * through vtable slots in declaration order. The marshalling attributes fix how strings, doubles,
 * arrays and object references cross the boundary. IOpticsAlignments7 carries the alignment
 * values, file and registry persistence and content transfer. The smaller interfaces cover board
 * and phase-plate power, gun-lens offsets, stigmator raw output and DC deflector access, and the
 * enums give the mode and state values they take or return.
 */
#pragma warning disable 108

namespace IomOpticsAlignmentsRCW {

    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.Common.gen;


/// <summary>
/// Slot order here must match the native interface exactly. Each method takes one slot, and each
/// property takes one slot for its getter and one for its setter, getter first. Adding, removing or
/// reordering members shifts every later call onto the wrong native function. Because the interface
/// is IUnknown-only, the DispId values do not pick slots.
/// </summary>
[ComImport]
[Guid("D7426AA1-9777-4013-9E3F-2CE4B808C331")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOpticsAlignments7 {
    
    /// <summary>
    /// The name crosses as a BSTR; SaveToFile and LoadFromFile take only a file name, whereas the
    /// CustomPath variants below also pass a folder.
    /// </summary>
    void SaveToFile(
        [MarshalAs(UnmanagedType.BStr)][In] System.String fileName);
    
    void LoadFromFile(
        [MarshalAs(UnmanagedType.BStr)][In] System.String fileName);
    
    /// <summary>
    /// Takes no arguments, unlike the file-based save variants.
    /// </summary>
    void SaveToRegistry();
    
    /// <summary>
    /// Read and written as an 8-byte double (R8); the setter occupies the slot right after the
    /// getter.
    /// </summary>
    [DispId(1610678275)]
    System.Double IntensityList { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
    
    [DispId(1610678277)]
    System.Double IntensityPreset { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
    
    /// <summary>
    /// Returned as a bare IUnknown, so the caller gets System.Object and must cast it to the
    /// ComImport interface it expects. The cast performs a QueryInterface and throws
    /// InvalidCastException when the object does not support that interface.
    /// </summary>
    [DispId(1610678279)]
    System.Object DistortionCorrection { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.IUnknown)]get; 
    }
    
    /// <summary>
    /// The matrix type comes from Rendario.Common.gen and is marshalled as a COM interface pointer
    /// in both directions.
    /// </summary>
    [DispId(1610678280)]
    Rendario.Common.gen.TransformationMatrix2D ImageShiftToBeamShiftConversionMatrix { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.Interface)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.Interface)][param: In] set; 
    }
    
    [DispId(1610678282)]
    System.Object StemBeamHardwareCorrection { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.IUnknown)]get; 
    }
    
    /// <summary>
    /// A single value; the indexer below gives a separate read-only value for each combination of
    /// modes.
    /// </summary>
    [DispId(1610678283)]
    System.Double CondenserCalibration { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }

    /// <summary>
    /// IndexerName exposes this indexer under that name instead of Item, but C# callers still write
    /// obj[objective, probe, illumination], for example obj[enObjectiveMode.enObjectiveMode_HM,
    /// enProbeMode.enProbeMode_Nano, enIlluminationMode_e.enIlluminationMode_Parallel]. It has only
    /// a getter, so it takes one slot.
    /// </summary>
    [DispId(1610678285)]
    [IndexerName("CondenserCalibrationForMode")]
    System.Double this/*xpidl,auto_val*/[[In][ComAliasName("IomOpticsAlignmentsRCW.enObjectiveMode")]enObjectiveMode objMode, [In][ComAliasName("IomOpticsAlignmentsRCW.enProbeMode")]enProbeMode probMode, [In][ComAliasName("IomOpticsAlignmentsRCW.enIlluminationMode_e")]enIlluminationMode_e illumMode]/*xpidl[in prop,in param,in param] getter*/{
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]
        get;
    }
     
    [DispId(1610678286)]
    System.Double GunCrossover { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
    
    [DispId(1610678288)]
    System.Double FocusCorrection { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
    
    [DispId(1610678290)]
    System.Double SpotsizeDependentStemIntensityPreset { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
    
    [DispId(1610678292)]
    System.Double FocusPreset { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
    
    void InitIntensityZoom();
    
    void ClearFocusCorrectionList();
    
    /// <summary>
    /// The managed double[] is converted to a one-dimensional SAFEARRAY of VT_R8 on the way in;
    /// SetMonoIntensityList takes the same shape.
    /// </summary>
    void SetIntensityList(
        [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_R8)][In] System.Double[] pValues);

    void SetMonoIntensityList(
        [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_R8)][In] System.Double[] pValues);
    
    /// <summary>
    /// Like DistortionCorrection, this is returned as an untyped IUnknown and needs a cast before
    /// use.
    /// </summary>
    [DispId(1610678298)]
    System.Object GunLensCorrectionAlignments { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.IUnknown)]get; 
    }
    
    /// <summary>
    /// The content returns as a BSTR converted to a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    System.String GetContent();
    
    /// <summary>
    /// The section names come back through an out SAFEARRAY of BSTR converted to string[], the same
    /// type StartSetContent accepts for its sections.
    /// </summary>
    void GetSections(
        [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]out System.String[] sections);
    
    /// <summary>
    /// Starting and waiting are separate calls. IOpticsAlignmentsEvents declares a completion
    /// method that carries a success flag.
    /// </summary>
    void StartSetContent(
        [MarshalAs(UnmanagedType.BStr)][In] System.String content,
        [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)][In] System.String[] sections);
    
    void WaitSetContent();
    
    /// <summary>
    /// Another untyped IUnknown getter, cast by the caller as needed.
    /// </summary>
    [DispId(1610678303)]
    System.Object BeamCurrentCalibrations { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.IUnknown)]get; 
    }
    
    /// <summary>
    /// Folder and file name are two separate BSTRs; LoadFromFileCustomPath below takes the same
    /// pair in the same order.
    /// </summary>
    void SaveToFileCustomPath(
        [MarshalAs(UnmanagedType.BStr)][In] System.String folderPath,
        [MarshalAs(UnmanagedType.BStr)][In] System.String fileName);
    
    void LoadFromFileCustomPath(
        [MarshalAs(UnmanagedType.BStr)][In] System.String folderPath,
        [MarshalAs(UnmanagedType.BStr)][In] System.String fileName);
}


/// <summary>
/// Carries the same member names and values as enObjectiveMode below, so a cast between the two
/// keeps each value's meaning; the interfaces themselves take the named enum.
/// </summary>
public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0066_0001
{
    enObjectiveMode_LM = 0,
    enObjectiveMode_HM,
    enObjectiveMode_Lorentz,
    };


/// <summary>
/// Mirrors enProbeMode value for value, 0 and 1.
/// </summary>
public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0066_0002
{
    enProbeMode_Micro = 0,
    enProbeMode_Nano,
    };


/// <summary>
/// Mirrors enIlluminationMode_e value for value, 0 through 3.
/// </summary>
public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0066_0003
{
    enIlluminationMode_None = 0,
    enIlluminationMode_Parallel,
    enIlluminationMode_Probe,
    enIlluminationMode_Free,
    };


/// <summary>
/// Mirrors enAcDeflector: eight members numbered 0 through 7.
/// </summary>
public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0066_0004
{
    enAcDeflector_UpperXLine = 0,
    enAcDeflector_UpperXFrame,
    enAcDeflector_UpperYLine,
    enAcDeflector_UpperYFrame,
    enAcDeflector_LowerXLine,
    enAcDeflector_LowerXFrame,
    enAcDeflector_LowerYLine,
    enAcDeflector_LowerYFrame,
    };


/// <summary>
/// Matches the signature of IOpticsAlignmentsEvents.SetAlignmentContentFinished; ComVisible(false)
/// hides the delegate type from COM clients.
/// </summary>
[ComVisible(false)]
public delegate void IOpticsAlignmentsEvents_SetAlignmentContentFinishedEventHandler(bool success);


/// <summary>
/// FNonExtensible states that the IDispatch implementation includes only the members listed here;
/// the single method sits right after the IUnknown slots.
/// </summary>
[ComImport]
[Guid("02EE2C02-1008-4AF7-92D4-C765B1F3B373")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOpticsAlignmentsEvents {
    
    void SetAlignmentContentFinished(bool success);
}

/// <summary>
/// Has the same slot layout as IPhasePlatesPower: two parameterless methods, then two read-only
/// properties that each take one getter slot.
/// </summary>
[ComImport]
[Guid("D1D4C420-234D-4BC8-8789-A3D8A8EDF3BE")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOpticsBoards {
    void Disable();
    
    void Enable();
    
    /// <summary>
    /// ComAliasName only records the type-library alias; the value crosses as the underlying int of
    /// enOpticsBoardsState, 0 through 3.
    /// </summary>
    [DispId(1610678274)]
    [ComAliasName("IomOpticsAlignmentsRCW.enOpticsBoardsState")]
    enOpticsBoardsState State { 
        /*xpidl*/[return: ComAliasName("IomOpticsAlignmentsRCW.enOpticsBoardsState")]get; 
    }
    
    [DispId(1610678275)]
    System.String ErrorReason { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.BStr)]get; 
    }
}

    
/// <summary>
/// Mirrors enOpticsBoardsState value for value.
/// </summary>
public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0094_0001
{
    enOpticsBoardsState_Enabling = 0,
    enOpticsBoardsState_Enabled,
    enOpticsBoardsState_Disabling,
    enOpticsBoardsState_Disabled,
    };


/// <summary>
/// Mirrors enPhasePlatesPowerState value for value.
/// </summary>
public enum __MIDL___MIDL_itf_IomOpticsAlignments_0001_0095_0001
{
    enPhasePlatesPowerState_Enabling = 0,
    enPhasePlatesPowerState_Enabled,
    enPhasePlatesPowerState_Disabling,
    enPhasePlatesPowerState_Disabled,
    };


[ComImport]
[Guid("02D258C8-0A32-456E-B037-3061619577BA")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPhasePlatesPower {
    void Disable();
    
    void Enable();
    
    [DispId(1610678274)]
    [ComAliasName("IomOpticsAlignmentsRCW.enPhasePlatesPowerState")]
    enPhasePlatesPowerState State { 
        /*xpidl*/[return: ComAliasName("IomOpticsAlignmentsRCW.enPhasePlatesPowerState")]get; 
    }
    
    [DispId(1610678275)]
    System.String ErrorReason { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.BStr)]get; 
    }
}

/// <summary>
/// ResetAllGunCrossoverOffsets takes the first slot, followed by the getter and setter of
/// GunCrossoverOffset.
/// </summary>
[ComImport]
[Guid("5C1671E5-D5C6-48BC-B72F-C20C883A7D7D")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOpticsGunLensCorrectionAlignments {
    
    void ResetAllGunCrossoverOffsets();
    
    [DispId(1610678273)]
    System.Double GunCrossoverOffset { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.R8)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.R8)][param: In] set; 
    }
}

/// <summary>
/// Each member is the previous one plus one, so the values run 0 to 3 with no gaps. Every other
/// non-MIDL enum below with no explicit numbers follows the same chain.
/// </summary>
public enum enOpticsBoardsState
{
    enOpticsBoardsState_Enabling = 0,
    enOpticsBoardsState_Enabled = enOpticsBoardsState_Enabling + 1,
    enOpticsBoardsState_Disabling = enOpticsBoardsState_Enabled + 1,
    enOpticsBoardsState_Disabled = enOpticsBoardsState_Disabling + 1,
};

public enum enPhasePlatesPowerState
{
    enPhasePlatesPowerState_Enabling = 0,
    enPhasePlatesPowerState_Enabled = enPhasePlatesPowerState_Enabling + 1,
    enPhasePlatesPowerState_Disabling = enPhasePlatesPowerState_Enabled + 1,
    enPhasePlatesPowerState_Disabled = enPhasePlatesPowerState_Disabling + 1,
};

public enum enObjectiveMode
{
    enObjectiveMode_LM = 0,
    enObjectiveMode_HM = enObjectiveMode_LM + 1,
    enObjectiveMode_Lorentz = enObjectiveMode_HM + 1,
};

public enum enProbeMode
{
    enProbeMode_Micro = 0,
    enProbeMode_Nano = enProbeMode_Micro + 1,
};

/// <summary>
/// Following the chain, enAcDeflector_LowerXLine = enAcDeflector_UpperYFrame + 1 = 3 + 1 = 4, and
/// the last member is 7.
/// </summary>
public enum enAcDeflector
{
    enAcDeflector_UpperXLine = 0,
    enAcDeflector_UpperXFrame = enAcDeflector_UpperXLine + 1,
    enAcDeflector_UpperYLine = enAcDeflector_UpperXFrame + 1,
    enAcDeflector_UpperYFrame = enAcDeflector_UpperYLine + 1,
    enAcDeflector_LowerXLine = enAcDeflector_UpperYFrame + 1,
    enAcDeflector_LowerXFrame = enAcDeflector_LowerXLine + 1,
    enAcDeflector_LowerYLine = enAcDeflector_LowerXFrame + 1,
    enAcDeflector_LowerYFrame = enAcDeflector_LowerYLine + 1,
};

public enum enIlluminationMode_e
{
    enIlluminationMode_None = 0,
    enIlluminationMode_Parallel = enIlluminationMode_None + 1,
    enIlluminationMode_Probe = enIlluminationMode_Parallel + 1,
    enIlluminationMode_Free = enIlluminationMode_Probe + 1,
};

public enum enInputType
{
    enInputType_None = 0,
    enInputType_Digital = enInputType_None + 1,
    enInputType_LVDS = enInputType_Digital + 1,
    enInputType_RS485 = enInputType_LVDS + 1,
};

/// <summary>
/// Values are explicit and sparse. The camera entries 2, 8, 32 and 128 are single bits, the later
/// entries step by 2 from 201 to 211, and HwControl is 500. The enum has no Flags attribute, so
/// code must not loop by increment or assume a contiguous range.
/// </summary>
public enum enPreSpecBlankerInput
{
    enPreSpecBlankerInput_SwControl = 0,
    enPreSpecBlankerInput_CAMERA1_BLANKER = 2,
    enPreSpecBlankerInput_CAMERA2_BLANKER = 8,
    enPreSpecBlankerInput_CAMERA3_BLANKER = 32,
    enPreSpecBlankerInput_CAMERA4_BLANKER = 128,
    enPreSpecBlankerInput_STEM_BLANKER = 201,
    enPreSpecBlankerInput_LVDS_BLANKER = 203,
    enPreSpecBlankerInput_FAST_CAMERA1_BLANKER = 205,
    enPreSpecBlankerInput_FAST_CAMERA2_BLANKER = 207,
    enPreSpecBlankerInput_FAST_CAMERA3_BLANKER = 209,
    enPreSpecBlankerInput_FAST_CAMERA4_BLANKER = 211,
    enPreSpecBlankerInput_HwControl = 500,
};

public enum enBSSBlankerState
{
    enBSSBlankerState_Unknown = 0,
    enBSSBlankerState_Unblanked = enBSSBlankerState_Unknown + 1,
    enBSSBlankerState_Blanked = enBSSBlankerState_Unblanked + 1,
    enBSSBlankerState_HWControlled = enBSSBlankerState_Blanked + 1,
};

/// <summary>
/// Also sparse: the shutter entries 1, 4, 16 and 64 are single bits that do not overlap the
/// pre-spec camera bits 2, 8, 32 and 128. Both enums use 0 for SwControl and 500 for HwControl.
/// </summary>
public enum enPostSpecBlankerInput
{
    enPostSpecBlankerInput_SwControl = 0,
    enPostSpecBlankerInput_CAMERA1_SHUTTER = 1,
    enPostSpecBlankerInput_CAMERA2_SHUTTER = 4,
    enPostSpecBlankerInput_CAMERA3_SHUTTER = 16,
    enPostSpecBlankerInput_CAMERA4_SHUTTER = 64,
    enPostSpecBlankerInput_HwControl = 500,
};

/// <summary>
/// The raw output is a CoordinateFloat interface pointer from Rendario.Common.gen, readable and
/// writable through two slots.
/// </summary>
[ComImport]
[Guid("DABF2384-C108-43A3-A7A4-B219EE44C4AD")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStigmatorLowLevel {
    
    [DispId(1610678272)]
    Rendario.Common.gen.CoordinateFloat RawOutputValue { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.Interface)]get; 
        /*xpidl*/[param: MarshalAs(UnmanagedType.Interface)][param: In] set; 
    }
}

/// <summary>
/// The single getter hands back a bare IUnknown as System.Object, which the caller must cast to the
/// interface it needs.
/// </summary>
[ComImport]
[Guid("BBB5466B-D08C-48B3-8A3D-979D5BE9FDBB")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IXDcDeflectorAlignments {
    
    [DispId(1610678272)]
    System.Object DcDeflectorAlignments { 
        /*xpidl*/[return: MarshalAs(UnmanagedType.IUnknown)]get; 
    }
}

}
