/*
 * Implements the gRPC sample test image service. Each SetCurrentSample call converts the request
 * into a generated sample DTO, passes it to the injected service and answers with an empty
 * selection result.
 */
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Grpc.Core;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceGrpc
{
    /// <summary>
    /// gRPC adapter that hands the selected generated sample to the sample test image service.
    /// </summary>
    public class SampleTestImageServiceImpl : SampleTestImageServiceSvc.SampleTestImageServiceSvcBase
    {
        private readonly ISampleTestImageService _sampleTestImageService;

        public SampleTestImageServiceImpl(ISampleTestImageService sampleTestImageService)
        {
            _sampleTestImageService = sampleTestImageService;
        }

        public override Task<GeneratedSampleSelectionResultMessage> SetCurrentSample(GeneratedSampleMessage request, ServerCallContext context)
        {
            // The empty reply says nothing about the outcome. Nothing here catches an exception
            // thrown by the conversion or by the service, so it escapes this method.
            _sampleTestImageService.SetCurrentSample(request.ToGeneratedSampleDto());
            return Task.FromResult(new GeneratedSampleSelectionResultMessage());
        }
    }
}
