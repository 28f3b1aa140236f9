using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>
    /// A test image service that generates its images from a simulated sample.
    /// </summary>
    public interface ISampleGeneratingAcquireTestImageService : IAcquireTestImageService
    {
        void SetCurrentSample(GeneratedSample sample);
    }
}
