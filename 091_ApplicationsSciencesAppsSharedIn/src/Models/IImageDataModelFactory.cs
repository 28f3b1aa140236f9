/*
 * Creates image data models: a plain one without arguments, a cross-correlation one, or one built
 * from a MicroscopeImage.
 */
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    public interface IImageDataModelFactory
    {
        IImageDataModel CreateImageDataModel();

        ICrossCorrelationImageDataModel CreateCrossCorrelationImageDataModel();

        IImageDataModel CreateImageDataModel(MicroscopeImage microscopeImage);
    }
}
