namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// One dose fraction of a fractionated acquisition.
    /// </summary>
    public interface IDoseFraction
    {
    }
}
