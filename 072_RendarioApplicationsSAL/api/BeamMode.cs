// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum BeamMode
    {
        HighResolutionMode,
        ImagingMode,
        LDBSEDetection,
        LDGeneral,
        LDHiResTilt,
        LDHighResolution,
        LDIMLStandard,
        LDImmersion,
        LDLowKV,
        LDSemImaging,
        LDSubEv,
        LDVolumeScope,
        LargeFoV,
        LowMagImagingMode,
        MicroProbeMode,
        MultiBeamTile,
        NanoProbeMode,
        STEM,
        SingleBeamlet,
        SpectroscopyMode,
        xGeneral,
        xProbing
    }
}
