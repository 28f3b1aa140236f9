using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.Tomography.InfrastructureWpf.Services;
using Rendario.Applications.Common.Services;
using Prism.Regions;
using System;

namespace Applications.Tomography.InfrastructureWpf
{
    public class AtlasModule : AtlasModuleBase
    {
        public AtlasModule(IUnityContainerProxy container, IRegionManager regionManager, IMicroscopeService microscopeService) 
            : base(container, regionManager, microscopeService)
        {}

        public override void Initialize()
        {
            // The base module is initialized before the connector is loaded.
            base.Initialize();
            // LoadDependency is given only the type, so the connection is made as a side effect of
            // creating the connector.
            Container.LoadDependency<SampleGenerationConnector>();
        }
    }

    /// <summary>
    /// Links the test image service to the sample loader status service so that test images can
    /// follow the loaded sample.
    /// </summary>
    public class SampleGenerationConnector
    {
        /// <summary>
        /// The acquire test image service.
        /// </summary>
        private readonly IAcquireTestImageService _testImageService;

        /// <summary>
        /// The sample loader status service.
        /// </summary>
        private readonly ISampleLoaderStatusService _sampleLoaderStatusService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleGenerationConnector"/> class.
        /// </summary>
        /// <param name="testImageService">
        /// The test image service.
        /// </param>
        /// <param name="sampleLoaderStatusService">
        /// The sample loader status service.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// sampleLoaderStatusService
        /// </exception>
        public SampleGenerationConnector([CanBeNull] IAcquireTestImageService testImageService,
            [NotNull] ISampleLoaderStatusService sampleLoaderStatusService)
        {
            _testImageService = testImageService;
            // Only the status service is required; a null test image service is allowed and simply
            // leaves nothing to connect.
            _sampleLoaderStatusService = sampleLoaderStatusService ??
                                         throw new ArgumentNullException(nameof(sampleLoaderStatusService));

            // Connecting here in the constructor means resolving this class is enough to link the
            // services; no other member needs to be called.
            Connect();
        }

        /// <summary>
        /// The connect.
        /// </summary>
        private void Connect()
        {
            (_testImageService as ISampleGeneratingAcquireTestImageService)
                ?.SetSampleLoaderStatusService(_sampleLoaderStatusService);
        }
    }
}
