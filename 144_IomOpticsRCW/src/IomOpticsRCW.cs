/*
 * Declares integer-valued enumerations for optics settings and states: magnification and objective
 * sub-modes, operational status, a forced blank flag, scan inputs, STEM focus strategies, beam
 * stopper positions and column configuration identifiers. Within each enum, every member after the
 * first is defined as its predecessor plus one, so the values are consecutive.
 */
namespace IomOpticsRCW
{
    using System.Security.Permissions;

    /// <summary>
    /// None is written last but equals 0, so the values run None=0, Ml=1, SA=2, Mh=3, and a
    /// default-initialized value reads as None.
    /// </summary>
    public enum __MIDL___MIDL_itf_IomOptics_0001_0128_0001
    {
        enMagnificationSubMode_Ml=1,
        enMagnificationSubMode_SA=(enMagnificationSubMode_Ml+1),
        enMagnificationSubMode_Mh=(enMagnificationSubMode_SA+1),
        enMagnificationSubMode_None=0
    }

    /// <summary>
    /// This set starts Ml at 0 and has no None member, so a default-initialized value reads as Ml.
    /// </summary>
    public enum __MIDL___MIDL_itf_IomOptics_0001_0128_0002
    {
        enObjectiveModeHmSubMode_Ml=0,
        enObjectiveModeHmSubMode_SA=(enObjectiveModeHmSubMode_Ml+1),
        enObjectiveModeHmSubMode_Mh=(enObjectiveModeHmSubMode_SA+1)
    }

    public enum __MIDL___MIDL_itf_IomOptics_0001_0156_0001
    {
        enOpticsOperational=0,
        enOpticsDegraded=(enOpticsOperational+1)
    }

    public enum enForcedBlankState
    {
        ForcedBlankState_OFF=0,
        ForcedBlankState_ON=(ForcedBlankState_OFF+1),
        /// <summary>
        /// Undefined takes 2, a third state beyond the OFF=0 and ON=1 pair.
        /// </summary>
        ForcedBlankState_Undefined=(ForcedBlankState_ON+1)
    }

    /// <summary>
    /// Numbering starts at 1 (Internal=1, External1=2, External2=3), so a default value of 0
    /// matches no named input.
    /// </summary>
    public enum __MIDL___MIDL_itf_IomOptics_0001_0167_0002
    {
        ScanInputInternal=1,
        ScanInputExternal1=(ScanInputInternal+1),
        ScanInputExternal2=(ScanInputExternal1+1)
    }

    public enum __MIDL___MIDL_itf_IomOptics_0001_0177_0001
    {
        enStemFocusStrategy_Int=0,
        enStemFocusStrategy_OL=(enStemFocusStrategy_Int+1),
        enStemFocusStrategy_Stepsizedependent=(enStemFocusStrategy_OL+1),
        enStemFocusStrategy_Int_OL=(enStemFocusStrategy_Stepsizedependent+1)
    }

    public enum __MIDL___MIDL_itf_IomOptics_0001_0185_0001
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as Unknown; Busy ends the sequence at 4.
        /// </summary>
        BeamStopperState_Unknown=0,
        BeamStopperState_Out=(BeamStopperState_Unknown+1),
        BeamStopperState_In=(BeamStopperState_Out+1),
        BeamStopperState_HalfIn=(BeamStopperState_In+1),
        BeamStopperState_Busy=(BeamStopperState_HalfIn+1)
    }

    public enum __MIDL___MIDL_itf_IomOptics_0001_0206_0001
    {
        /// <summary>
        /// Identifiers start at 1 and run to FreeOfeControlMode=8; 0 has no name.
        /// </summary>
        enColumnConfigurationId_LorentzMode=1,
        enColumnConfigurationId_LorentzStemMode=(enColumnConfigurationId_LorentzMode+1),
        enColumnConfigurationId_ImageCorrector=(enColumnConfigurationId_LorentzStemMode+1),
        enColumnConfigurationId_ProbeCorrector=(enColumnConfigurationId_ImageCorrector+1),
        enColumnConfigurationId_FringeFreeIllumination=(enColumnConfigurationId_ProbeCorrector+1),
        enColumnConfigurationId_MicroProbeStem=(enColumnConfigurationId_FringeFreeIllumination+1),
        enColumnConfigurationId_XLMode=(enColumnConfigurationId_MicroProbeStem+1),
        enColumnConfigurationId_FreeOfeControlMode=(enColumnConfigurationId_XLMode+1)
    }
}
