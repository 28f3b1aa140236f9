// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public enum ElectronBeamLensMode
    {
        ImagingMode,
        Immersion,
        LowMagImagingMode,
        MicroProbeMode,
        NanoProbeMode,
        PositiveImageCorrectionMode,
        ShortDepthOfFocus,
        ShortDepthOfFocusAndWideField,
        ShortWorkingDistance,
        SpectroscopyMode,
        StandardHighResolution,
        UltraHighResolution,
        mode1,
        mode2
    }
}
