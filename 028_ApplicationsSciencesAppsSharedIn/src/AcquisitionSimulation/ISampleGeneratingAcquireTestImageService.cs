using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    /// <summary>
    /// A test image service that generates its images from a simulated sample, and reports their offloads.
    /// </summary>
    public interface ISampleGeneratingAcquireTestImageService : IAcquireTestImageService
    {
        void RegisterOffloadingHandler(IOffloadingHandler offloadingHandler);

        void SetCurrentSample(GeneratedSample sample);
    }
}
