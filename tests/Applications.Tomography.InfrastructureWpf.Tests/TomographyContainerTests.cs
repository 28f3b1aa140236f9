/*
 * Initializes the Atlas module on a TomographyContainer that wraps a Unity container, with the
 * host's services registered by hand. It then checks that the microscope service comes back as the
 * registered instance and that the atlas services resolve. It also checks that the container
 * refuses lookups once resolving is switched off.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.Tomography.InfrastructureWpf;
using Applications.Tomography.InfrastructureWpf.Container;
using Microsoft.Practices.Unity;
using Prism.Regions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.Tomography.InfrastructureWpf.Tests
{
    public class TomographyContainerTests
    {
        /// <summary>The loader's status, which the host registers (no part holds the service).</summary>
        private class SampleLoaderStatus : ISampleLoaderStatusService
        {
            /// <summary>
            /// -1 reports no cartridge on the stage, and the event's empty accessors drop every
            /// handler, so no update is ever raised.
            /// </summary>
            public int SlotCartridgeOnStage => -1;

            public event EventHandler<int> SlotCartridgeOnStageUpdated { add { } remove { } }
        }

        [Fact]
        public void AtlasModuleRegistersTheTomographyServicesInTheContainerAndTheyResolve()
        {
            var unity = new UnityContainer();
            var container = new TomographyContainer(unity);
            var microscopeService = new MicroscopeService(new OmpInstrumentProvider(true, InstrumentMode.Imaging, new ConfigHelper()));
            container.RegisterInstance<IMicroscopeService>(microscopeService);
            container.RegisterInstance<ISampleLoaderStatusService>(new SampleLoaderStatus());
            // No acquisitions are simulated: the host registers no test image service.
            container.RegisterInstance<IAcquireTestImageService>(null);

            // Initialize is what registers the tomography services; nothing in the test registers
            // them directly.
            new AtlasModule(container, new RegionManager(new UnityServiceLocator(unity)), microscopeService).Initialize();

            Assert.Same(microscopeService, container.GetMicroscopeService());
            // Two resolves return one instance, so the session setup service is registered as a
            // single shared instance.
            Assert.Same(unity.Resolve<IScreeningSessionSetupService>(), unity.Resolve<IScreeningSessionSetupService>());
            Assert.NotNull(unity.Resolve<ISampleTestImageService>());

            // Once resolving is switched off, even the registered microscope service cannot be
            // fetched.
            container.IsResolvingAllowed = false;
            Assert.Throws<InvalidOperationException>(() => container.GetMicroscopeService());
        }
    }
}
