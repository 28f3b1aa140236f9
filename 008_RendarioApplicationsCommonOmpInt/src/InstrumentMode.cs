namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Whether the microscope works as a transmission (TEM) or scanning transmission (STEM)
    /// microscope.
    /// </summary>
    public enum InstrumentMode
    {
        Tem,
        Stem,

        // Other spellings that callers use for the same modes.
        Imaging = Tem,
        STEM = Stem,
        InstrumentModeSTEM = Stem,

        // Names that the offline instrument uses.
        TEM = Tem,

        // The microscope (TEM) mode, as the atlas optics alignment names it.
        Microscope = Tem,
    }
}
