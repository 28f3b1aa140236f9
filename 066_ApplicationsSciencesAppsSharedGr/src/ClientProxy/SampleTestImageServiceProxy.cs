/*
 * Passes a generated sample to the sample test image service. The DTO is converted to its message
 * by an extension method and sent in one blocking unary call whose reply is ignored.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using static Applications.SciencesAppsShared.GridAtlas.ServiceShared.SampleTestImageServiceSvc;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy
{
    public class SampleTestImageServiceProxy
    {
        private readonly SampleTestImageServiceSvcClient _sampleTestImageService;

        public SampleTestImageServiceProxy(SampleTestImageServiceSvcClient sampleTestImageService)
        {
            _sampleTestImageService = sampleTestImageService;
        }

        public void SetCurrentSample(GeneratedSampleDto generatedSampleDto)
        {
            // Blocks until the server replies; a failed call reaches the caller as an
            // RpcException.
            _sampleTestImageService.SetCurrentSample(generatedSampleDto.ToGeneratedSampleMessage());
        }
    }
}
