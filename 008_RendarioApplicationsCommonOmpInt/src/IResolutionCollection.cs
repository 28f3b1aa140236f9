namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A list of resolutions, such as the binnings or scan sizes a device supports.
    /// </summary>
    public interface IResolutionCollection
    {
    }
}
