namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// How an acquisition is split into fractions.
    /// </summary>
    public interface IFractionationType
    {
        int NumberOfFractions { get; }

        /// <summary>
        /// Whether the camera fractionates its exposures with these settings.
        /// </summary>
        bool Enabled { get; }
    }
}
