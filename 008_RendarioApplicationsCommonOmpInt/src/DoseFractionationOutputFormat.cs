namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// What a camera stores of a fractionated exposure besides the integrated image: nothing, or the fractions.
    /// </summary>
    public enum DoseFractionationOutputFormat
    {
        None,
        Fractions,
    }
}
