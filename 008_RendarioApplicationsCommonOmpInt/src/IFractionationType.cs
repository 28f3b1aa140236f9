namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// How an acquisition is split into fractions.
    /// </summary>
    public interface IFractionationType
    {
        int NumberOfFractions { get; }
    }
}
