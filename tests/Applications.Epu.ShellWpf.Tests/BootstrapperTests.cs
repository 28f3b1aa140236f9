using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Applications.Epu.Businesslogic.License;
using Applications.Epu.LandingPage.BusinessLogic;
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.DecisionService.Offline;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Interfaces;
using CommonServiceLocator;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.Epu.ShellWpf.Tests
{
    public class BootstrapperTests
    {
        // The shell's start up to its window: the container and the module catalog (WPF does not run here).
        private sealed class ShellStart : Bootstrapper
        {
            public ShellStart() => ConfigureContainerAndModuleCatalog();

            public IModuleCatalog Catalog => ModuleCatalog;

            public IUnityContainer UnityContainer => Container;

            public IEpuContainer Proxy => ContainerProxy;

            public Task LoadModulesAfterTheStartupChecks() => LoadModulesAfterStartupChecks();
        }

        // Initializes the modules through the Prism module initializer and keeps their order. Where WPF does not run, a
        // module that registers its views stops at the first view type (what it registered before stays): it is noted.
        private sealed class RecordingInitializer : IModuleInitializer
        {
            private readonly IModuleInitializer initializer;

            public RecordingInitializer(IModuleInitializer initializer) => this.initializer = initializer;

            public List<string> Initialized { get; } = new List<string>();

            public List<string> NeedWpf { get; } = new List<string>();

            public void Initialize(ModuleInfo moduleInfo)
            {
                try
                {
                    initializer.Initialize(moduleInfo);
                }
                catch (Exception e) when (Type.GetType("Mono.Runtime") != null && (e is FileNotFoundException || e is TypeLoadException))
                {
                    NeedWpf.Add(moduleInfo.ModuleName);
                }
                Initialized.Add(moduleInfo.ModuleName);
            }
        }

        [Fact]
        public void CatalogHoldsEveryModuleWithItsDependenciesAndInitializationMode()
        {
            using (var shell = new ShellStart())
            {
                const string infrastructure = "EpuInfrastructureModule", generalTem = "GeneralTemModule", sequencer = "SequencerFrameworkModule";
                var expected = new Dictionary<string, (InitializationMode, string[])>
                {
                    [infrastructure] = (InitializationMode.WhenAvailable, new string[0]),
                    ["RuntimeChecksModule"] = (InitializationMode.WhenAvailable, new[] { infrastructure }),
                    ["EpuOptimizeOpticsModule"] = (InitializationMode.WhenAvailable, new[] { infrastructure }),
                    ["StartupChecksModule"] = (InitializationMode.WhenAvailable, new[] { infrastructure, "EpuOptimizeOpticsModule" }),
                    ["TrafficLightModule"] = (InitializationMode.OnDemand, new[] { infrastructure, "RuntimeChecksModule" }),
                    [generalTem] = (InitializationMode.OnDemand, new[] { infrastructure }),
                    ["EpuAutoFunctionsTemModule"] = (InitializationMode.OnDemand, new[] { infrastructure, generalTem, "EpuOptimizeOpticsModule" }),
                    ["AtlasServiceModule"] = (InitializationMode.OnDemand, new[] { infrastructure, generalTem }),
                    ["AtlasModule"] = (InitializationMode.OnDemand, new[] { infrastructure, generalTem }),
                    ["EpuModule"] = (InitializationMode.OnDemand, new[] { infrastructure, "AtlasModule", generalTem }),
                    ["DMPModule"] = (InitializationMode.OnDemand, new[] { infrastructure }),
                    ["DecisionServiceModule"] = (InitializationMode.OnDemand, new[] { "DMPModule" }),
                    ["EpuLandingPageModule"] = (InitializationMode.OnDemand, new[] { "EpuModule" }),
                    ["ToolsModule"] = (InitializationMode.OnDemand, new[] { infrastructure }),
                    [sequencer] = (InitializationMode.OnDemand, new string[0]),
                    ["AtlasSequencerModule"] = (InitializationMode.OnDemand, new[] { sequencer }),
                    ["EpuSequencerModule"] = (InitializationMode.OnDemand, new[] { sequencer }),
                };

                // Without UseRemoteAutoloaderSimulator the autoloader simulation module stays out.
                var modules = shell.Catalog.Modules.ToList();
                Assert.Equal(expected.Keys, modules.Select(m => m.ModuleName));
                foreach (var module in modules)
                {
                    Assert.Equal(expected[module.ModuleName].Item1, module.InitializationMode);
                    Assert.Equal(expected[module.ModuleName].Item2, module.DependsOn);
                    Assert.True(typeof(IModule).IsAssignableFrom(System.Type.GetType(module.ModuleType, true)), module.ModuleName);
                }

                // Offline, the shell holds the offline licence: no multi-grid screening.
                Assert.Same(MultiGridLicense.Offline, shell.UnityContainer.Resolve<IMultiGridLicense>());
                Assert.False(shell.UnityContainer.Resolve<ICheckMultiGridAvailability>().IsMultiGridAvailable);
                shell.Shutdown();
            }
        }

        [Fact]
        public async Task StartupModulesThenTheModulesAfterTheStartupChecksLoadAfterTheirDependencies()
        {
            using (var shell = new ShellStart())
            {
                var recorder = new RecordingInitializer(new ModuleInitializer(shell.UnityContainer.Resolve<IServiceLocator>()));
                var manager = new ModuleManager(recorder, shell.Catalog);
                shell.UnityContainer.RegisterInstance<IModuleManager>(manager);

                manager.Run();
                await shell.LoadModulesAfterTheStartupChecks();
                // The atlas service program that AtlasServiceModule started beside the shell.
                using (var atlasService = shell.UnityContainer.Resolve<Process>())
                {
                    if (!atlasService.HasExited)
                    {
                        atlasService.Kill();
                    }
                }

                Assert.Equal(new[]
                {
                    "EpuInfrastructureModule", "RuntimeChecksModule", "EpuOptimizeOpticsModule", "StartupChecksModule",
                    "GeneralTemModule", "EpuAutoFunctionsTemModule", "AtlasServiceModule", "SequencerFrameworkModule", "AtlasSequencerModule",
                    "AtlasModule", "EpuModule", "DMPModule", "DecisionServiceModule", "TrafficLightModule", "EpuSequencerModule",
                    "EpuLandingPageModule", "ToolsModule"
                }, recorder.Initialized);
                Assert.Empty(recorder.NeedWpf.Except(new[] { "GeneralTemModule", "DMPModule", "TrafficLightModule", "ToolsModule" }));

                // The program's services are shared single instances on the offline instrument; offline, the decision
                // service answers through its offline source.
                var container = shell.UnityContainer;
                Assert.Same(container.Resolve<IMicroscopeService>(), container.Resolve<IMicroscopeService>());
                Assert.Same(container.Resolve<IStatusUpdateService>(), container.Resolve<IStatusUpdateService>());
                Assert.NotNull(container.Resolve<IStartupChecksRunner>());
                // The general TEM module's calibration screens resolve over those services.
                Assert.NotNull(container.Resolve<CalibrateI0TaskViewModel>());
                Assert.NotNull(container.Resolve<CalibrateImageShiftsTaskViewModel>());
                Assert.NotNull(container.Resolve<AtlasOpticsAlignmentTaskViewModel>());
                Assert.NotNull(container.Resolve<Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services.IDoseRateService>());
                Assert.NotNull(container.Resolve<ImageFiltersSettingsTaskViewModel>());
                Assert.NotNull(container.Resolve<ActivatePhasePlateTaskViewModel>());
                Assert.IsType<OfflineDecisionServiceConnectionSource>(container.Resolve<IDecisionServiceConnectionSource>());
                Assert.NotNull(shell.Proxy.GetRuntimeChecksManager());
                Assert.True(((EpuLandingPageDataService)shell.Proxy.GetEpuLandingPageDataService()).IsInitialized);
                shell.Shutdown();
            }
        }
    }
}
