namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The condenser mode of the illumination.
    /// </summary>
    public enum CondenserMode
    {
        Parallel,
        Microprobe,

        // Names that the offline instrument uses.
        TwoLenses,
        ThreeLenses,
        StemMode,
        TemMode,
        CondenserMiniCondenser,

        // Modes that the phase plate start-up check names.
        ImageMode,
        DiffractionMode,
    }
}
