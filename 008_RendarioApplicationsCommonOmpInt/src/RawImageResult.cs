namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// An acquired image with its metadata.
    /// </summary>
    public class RawImageResult
    {
    }
}
