using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    /// <summary>
    /// Selects the generated sample that simulated images show.
    /// </summary>
    public interface ISampleTestImageService
    {
        void SetCurrentSample(GeneratedSampleDto sampleDto);
    }
}
