namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Fractions of equal length.
    /// </summary>
    public interface IEquidistantFractionation : IFractionationType
    {
    }
}
