namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The sub-mode of an optical mode.
    /// </summary>
    public enum OpticalSubMode
    {
        Nonspecific,
        UndefinedProbe,
        NanoProbe,
        Holography,
        Mini,
        SAD,
        Image,

        // Other spellings that callers use for the same sub-modes.
        Micro = UndefinedProbe,
        Nano = NanoProbe,
        LowMag = Holography,

        // Names that the offline instrument uses.
        LowMagnification = Holography,
        SmallAngle,
        Mh,
    }
}
