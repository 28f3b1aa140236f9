namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A size in pixels, or a binning factor, along X and Y.
    /// </summary>
    public interface IResolution
    {
        int X { get; set; }
        int Y { get; set; }
    }
}
