namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Hands out test images in place of acquired ones when the program simulates acquisitions.
    /// </summary>
    public interface IAcquireTestImageService
    {
    }
}
