/*
 * Builds new plain or cross-correlation image data models for the screens; the overload that takes
 * an image sets it through the MicroscopeImage setter, before anyone can subscribe.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// Makes the image data models of the screens.
    /// </summary>
    public class ImageDataModelFactory : IImageDataModelFactory
    {
        public IImageDataModel CreateImageDataModel() => new ImageDataModel();

        public ICrossCorrelationImageDataModel CreateCrossCorrelationImageDataModel() => new CrossCorrelationImageDataModel();

        public IImageDataModel CreateImageDataModel(MicroscopeImage microscopeImage) => new ImageDataModel { MicroscopeImage = microscopeImage };
    }
}
