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
        TEM = Tem,
        STEM = Stem
    }
}
