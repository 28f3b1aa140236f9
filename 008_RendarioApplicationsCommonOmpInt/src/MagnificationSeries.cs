namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The lens series of the magnifications.
    /// </summary>
    public enum MagnificationSeries
    {
        Regular,
        LowMag,

        // Other spellings that callers use for the same series.
        TEM = Regular,
        Iom = Regular,
        EFTEM = LowMag,
        Eftem = LowMag,

        // Names that the offline instrument uses.
        Low = LowMag,
        High = Regular,

        // The series that the phase plate start-up check names.
        Mxd,
    }
}
