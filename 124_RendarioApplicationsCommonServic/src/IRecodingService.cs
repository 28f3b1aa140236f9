using Rendario.Imaging;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Converts a hardware image into one that can be shown.
    /// </summary>
    public interface IRecodingService
    {
        RawImage RecodeImage(RawImage rawImage);
    }
}
