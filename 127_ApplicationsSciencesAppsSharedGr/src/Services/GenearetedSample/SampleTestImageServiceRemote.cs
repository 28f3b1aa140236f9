/*
 * Keeps a generated test sample in step between a local test-image service and a remote proxy. The
 * proxy is required, and the local service may be null. Setting a sample reaches both sides only
 * when the local service can generate samples; otherwise nothing happens.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Rendario.Applications.Common.Services;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Services.GenearetedSample
{
    public class SampleTestImageServiceRemote : ISampleTestImageService
    {
        private readonly IAcquireTestImageService _testImageService;
        private readonly SampleTestImageServiceProxy _sampleTestImageServiceProxy;

        public SampleTestImageServiceRemote(
            [CanBeNull] IAcquireTestImageService testImageService,
            [NotNull] SampleTestImageServiceProxy sampleTestImageServiceProxy)
        {
            _testImageService = testImageService;
            // Fails fast with ArgumentNullException at construction rather than on first use.
            _sampleTestImageServiceProxy = sampleTestImageServiceProxy ?? throw new ArgumentNullException(nameof(sampleTestImageServiceProxy));
        }

        public void SetCurrentSample(GeneratedSampleDto sampleDto)
        {
            // The pattern match is false both for a null service and for one that cannot generate
            // samples. In either case the proxy is not told either.
            if (_testImageService is ISampleGeneratingAcquireTestImageService generatingTestImageService)
            {
                // The local service is updated first. If the conversion or this call throws, the
                // proxy is never reached.
                generatingTestImageService.SetCurrentSample(sampleDto.ToGeneratedSample());
                _sampleTestImageServiceProxy.SetCurrentSample(sampleDto);
            }
        }
    }
}
