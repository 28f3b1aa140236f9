using Applications.EpuD.GridAtlas.UserInterface.ViewModels;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.SessionSetup;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Grpc.Core;
using Microsoft.Practices.Unity;
using Prism.Regions;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.EpuD.GridAtlas.UserInterface.Tests
{
    public class AtlasModuleTests
    {
        [Fact]
        public void The_module_registers_the_session_setup_over_the_atlas_service_and_the_EpuD_screening_task_view_model()
        {
            var container = new UnityContainer();
            // The shell registers these before it loads the module.
            container.RegisterInstance<IStatusUpdateService>(new StatusUpdateService());
            container.RegisterInstance<IInstrumentLockService>(new InstrumentLockService());

            // The module gets a proxy and a region manager over this same container, so its
            // registrations land where the asserts resolve them; its third argument is null.
            new AtlasModule(new UnityContainerProxy(container), new RegionManager(new UnityServiceLocator(container)), null).Initialize();

            Assert.IsType<ScreeningTaskViewModelEpuD>(container.Resolve<IScreeningTaskViewModel>());
            // Two resolves that return the same object show a single-instance registration; a
            // per-resolve registration would fail this.
            Assert.Same(container.Resolve<SessionSetupTaskViewModel>(), container.Resolve<SessionSetupTaskViewModel>());
            Assert.NotNull(container.Resolve<ISampleTestImageService>());
            var channel = container.Resolve<Channel>();
            Assert.Equal("127.0.0.1:50051", channel.Target);
            // The resolved channel is shut down and waited on, so the test leaves no open
            // connection behind.
            channel.ShutdownAsync().Wait();
        }
    }
}
