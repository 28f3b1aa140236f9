namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The optical mode of the projection system.
    /// </summary>
    public enum OpticalMode
    {
        Nonspecific,
        Jeol,
        Preln,
        Holography,
        Diffraction,
        LowAngleDiffraction,
        NoField,

        // Other spellings that callers use for the same modes.
        Normal = Jeol,
        Mag1 = Jeol,
        MicroProbe = Jeol,
        NanoProbe = Preln,
        Stem = Preln,
        LowMag = Holography,
        Lm = Holography,

        // Names that the offline instrument uses.
        Lowmag = Holography,
        Mag = Jeol,
    }
}
