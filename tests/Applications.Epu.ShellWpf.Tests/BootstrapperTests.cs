using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Applications.Epu.Businesslogic.License;
using Applications.Epu.InfrastructureWpf;
using Applications.Epu.LandingPage.BusinessLogic;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Applications.SciencesAppsShared.DecisionService.Connection;
using Applications.SciencesAppsShared.DecisionService.Offline;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Controller;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;
using CommonServiceLocator;
using Microsoft.Practices.Unity;
using Moq;
using Prism.Modularity;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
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

            public IExecutorChecks Executor { get; private set; }

            public IFolderBrowserRequestService Folders { get; private set; }

            public Task RunTheStartupChecks() => RunStartupChecksAsync();

            public Task Initialized => Initialization;

            // The checks' window does not load here: the checks are loaded as its view model loads them, and a run that
            // passes tells the controller, as the view model does. Where WPF does not run, the DMP module's checks,
            // whose helpers name WPF types, are not loaded.
            protected override void StartStartupChecks(IGlobalRegionController globalRegionController, IExecutorChecks startupChecksExecutor,
                IFolderBrowserRequestService folderBrowserRequestService)
            {
                Executor = startupChecksExecutor;
                Folders = folderBrowserRequestService;
                startupChecksExecutor.ChecksPassed += (sender, e) => globalRegionController.ChecksPassed();
                var loadError = Record.Exception(startupChecksExecutor.LoadStartupChecks);
                Assert.True(loadError == null || NeedsWpf(loadError), loadError?.ToString());
            }
        }

        private static bool NeedsWpf(Exception e) =>
            Type.GetType("Mono.Runtime") != null && (e is FileNotFoundException || e is TypeLoadException || e.InnerException != null && NeedsWpf(e.InnerException));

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
                catch (Exception e) when (NeedsWpf(e))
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
        public async Task StartRunsTheStartupChecksThenLoadsTheModulesWhoseRegistrationsResolve()
        {
            // The offline instrument's root storage path is TEMP: point it at a folder that is not there.
            var temp = Environment.GetEnvironmentVariable("TEMP");
            var missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("TEMP", missing);
            using (var shell = new ShellStart())
            {
                Process atlasService = null;
                try
                {
                    var recorder = new RecordingInitializer(new ModuleInitializer(shell.UnityContainer.Resolve<IServiceLocator>()));
                    var manager = new ModuleManager(recorder, shell.Catalog);
                    shell.UnityContainer.RegisterInstance<IModuleManager>(manager);
                    manager.Run();

                    await shell.RunTheStartupChecks();
                    // The atlas service program that AtlasServiceModule started beside the shell before the checks.
                    atlasService = shell.UnityContainer.Resolve<Process>();
                    StartupCheckEventArgs shown = null;
                    var passed = 0;
                    shell.Executor.CheckExecuted += (s, e) => shown = e;
                    shell.Executor.ChecksPassed += (s, e) => passed++;

                    Assert.False(shell.Executor.ExecuteStartupChecks());
                    var failed = Assert.Single(shown.Results);
                    Assert.Equal(nameof(RootStoragePathCheckWpf), failed.Name);
                    Assert.Contains(missing, failed.Description);
                    Assert.Null(shell.Initialized);

                    shell.Folders.FolderPathRequested += (s, e) => e.Path = Path.GetTempPath();
                    Assert.True(shell.Executor.ExecuteStartupChecks());
                    Assert.Equal(1, passed);
                    // The modules load, then the runtime checks and health monitoring start.
                    await shell.Initialized;
                    Assert.True(shell.IsInitializationDone);

                    Assert.Equal(new[]
                    {
                        "EpuInfrastructureModule", "RuntimeChecksModule", "EpuOptimizeOpticsModule", "StartupChecksModule",
                        "GeneralTemModule", "AtlasServiceModule", "SequencerFrameworkModule", "AtlasSequencerModule", "EpuAutoFunctionsTemModule",
                        "AtlasModule", "EpuModule", "DMPModule", "DecisionServiceModule", "TrafficLightModule", "EpuSequencerModule",
                        "EpuLandingPageModule", "ToolsModule"
                    }, recorder.Initialized);
                    Assert.Empty(recorder.NeedWpf.Except(new[] { "GeneralTemModule", "DMPModule", "TrafficLightModule", "ToolsModule" }));

                    // Every type that the modules registered resolves, but for those whose WPF types do not load here.
                    var container = shell.UnityContainer;
                    var unresolved = new List<string>();
                    foreach (var registration in container.Registrations.ToList())
                    {
                        try
                        {
                            container.Resolve(registration.RegisteredType, registration.Name);
                        }
                        catch (Exception e) when (!NeedsWpf(e))
                        {
                            unresolved.Add($"{registration.RegisteredType}: {e}");
                        }
                        catch (Exception)
                        {
                        }
                    }
                    Assert.True(unresolved.Count == 0, string.Join(Environment.NewLine, unresolved));
                    // Here the tools module stops at its tab's views: the task view models that it registers after them resolve all the same.
                    container.Resolve<DMPTaskViewModel>();
                    container.Resolve<OfflineInstrumentViewModel>();
                    container.Resolve<IGainReferenceAcquisition>();

                    // Each of EPU's presets, made current on the acquisition and optics screen, selects the camera it was made with.
                    var acquisitionAndOptics = container.Resolve<AcquisitionAndOpticsSettingsTaskViewModel>();
                    foreach (var preset in Enumerable.Reverse(EpuInfrastructureModule.PresetNames))
                    {
                        acquisitionAndOptics.PresetSelection.SelectedPreset = preset;
                        Assert.Equal("BM-Ceta", acquisitionAndOptics.CameraSelection.SelectedCamera.CameraName);
                    }

                    // A camera that the calibration server does not hold fails the calibrations check.
                    var efFalcon = Mock.Of<IMicroscopeService>(m => m.GetAvailableCameraDetectorNames(null, MagnificationSeries.Regular) == new[] { "EF-Falcon" });
                    Assert.Throws<CalibrationsAccessException>(() => container.Resolve<CalibrationsCheck>(new DependencyOverride<IMicroscopeService>(efFalcon)).Perform());

                    // The program's services are shared single instances; offline, the decision service answers through its offline source.
                    Assert.Same(container.Resolve<IMicroscopeService>(), container.Resolve<IMicroscopeService>());
                    Assert.IsType<OfflineDecisionServiceConnectionSource>(container.Resolve<IDecisionServiceConnectionSource>());
                    Assert.True(((EpuLandingPageDataService)shell.Proxy.GetEpuLandingPageDataService()).IsInitialized);
                    // The session check initialized the last screening session: the atlas module's default session is made.
                    Assert.False(string.IsNullOrEmpty(container.Resolve<IScreeningSessionSetupService>().CreateDefaultScreeningSession().Name));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TEMP", temp);
                    if (atlasService != null && !atlasService.HasExited)
                    {
                        atlasService.Kill();
                        atlasService.WaitForExit();
                    }
                    atlasService?.Dispose();
                    shell.Shutdown();
                }
            }
        }
    }
}
