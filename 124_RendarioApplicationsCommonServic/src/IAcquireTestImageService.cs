namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Acquires the test images of the application's tasks.
    /// </summary>
    public interface IAcquireTestImageService
    {
    }
}
