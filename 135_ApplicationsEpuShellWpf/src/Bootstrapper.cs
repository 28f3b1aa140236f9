/*
 * Builds the EPU shell on the shared bootstrapper base. It registers every module in a Prism
 * catalog together with its dependencies, registers the license types in the container, and then
 * loads modules in stages, some before the start-up checks and some after them, each stage on a
 * worker thread through Task.Run. Offline mode and app settings decide which optional modules are
 * registered and loaded, and whether the landing page and tools tab appear. Once initialization is
 * done, runtime checks and health monitoring start in a fixed order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls.Ribbon;
using Applications.Epu.AutoFunctions.UserInterfaceWpf;
using Applications.Epu.Businesslogic;
using Applications.Epu.Businesslogic.License;
using Applications.Epu.GeneralTem.UserInterfaceWpf;
using Applications.Epu.InfrastructureWpf;
using Applications.Epu.LandingPage.UserInterfaceWpf;
using Applications.Epu.Sequencer;
using Applications.Epu.StartupChecksWpf;
using Applications.Epu.UserInterfaceWpf;
using Applications.Epu.Database.ClientInterface;
using Applications.Epu.LandingPage.BusinessLogic;
using Applications.SciencesAppsShared.DecisionService;
using Applications.SciencesAppsShared.RuntimeChecksWpf;
using Applications.SciencesAppsShared.SequencerFramework.Modules;
using Applications.SciencesAppsShared.ShellWpf.Common;
using Applications.SciencesAppsShared.ShellWpf.Common.TestAdapter;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models;
using Prism.Modularity;
using Prism.Regions;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf;
using Applications.SciencesAppsShared.GridAtlas.Service;
using Applications.SciencesAppsShared.GridAtlas.Sequencer;
using Applications.SciencesAppsShared.GridAtlas.Simulation.UserInterfaceWpf;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf;
using Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf;
using Rendario.Applications.Common.Omp.Interface;
using JalsaFen.Core.Utilities.Dispose;

namespace Applications.Epu.ShellWpf
{
	public class Bootstrapper : BootstrapperBase<IEpuContainer, AppResources>
	{
		/// <summary>
		/// An explicit IsLandingPageVisible setting wins. When the setting yields no value, the
		/// landing page follows offline mode, so an offline run without the key shows it and an
		/// online run hides it.
		/// </summary>
		private bool IsLandingPageVisible
		{
			get
			{
				var isVisible = ConfigHelper.GetBoolFromAppSettings("IsLandingPageVisible");
				return isVisible ?? IsOffline;
			}
		}

		/// <summary>
		/// A missing or unreadable setting becomes false through GetValueOrDefault, so the remote
		/// simulator is off unless the setting is true.
		/// </summary>
		private bool UseRemoteAutoloaderSimulator => ConfigHelper.GetBoolFromAppSettings("UseRemoteAutoloaderSimulator")
			.GetValueOrDefault();

		/// <summary>
		/// Set in CreateTestAdapterWhenAvailable and disposed in DestroyTestAdapterWhenAvailable;
		/// it stays null when no adapter was created.
		/// </summary>
		private IDisposable EPUTestAdapter { get; set; }

		private bool IsToolsTabVisible
		{
			get
			{
				// Uses the same fallback as the landing page: with no setting value, the tools tab
				// shows only offline.
				var isToolsVisible = ConfigHelper.GetBoolFromAppSettings("IsToolsTabVisible");
				return isToolsVisible ?? IsOffline;
			}
		}

		protected override void ConfigureModuleCatalog()
		{
			base.ConfigureModuleCatalog();

			var catalog = (ModuleCatalog) ModuleCatalog;
			// The first four modules use Prism's default WhenAvailable mode and start with the
			// catalog. All later modules are OnDemand and load only when LoadModule is called with
			// their name. Each trailing name is a dependency that Prism initializes first; for
			// example, loading EpuModule brings in EpuInfrastructureModule, AtlasModule and
			// GeneralTemModule before it.
			catalog.AddModule(typeof(EpuInfrastructureModule))
				.AddModule(typeof(RuntimeChecksModule), nameof(EpuInfrastructureModule))
				.AddModule(typeof(EpuOptimizeOpticsModule), nameof(EpuInfrastructureModule))
				.AddModule(typeof(StartupChecksModule), nameof(EpuInfrastructureModule), nameof(EpuOptimizeOpticsModule))
				.AddModule(typeof(TrafficLightModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule),
					nameof(RuntimeChecksModule))
				.AddModule(typeof(GeneralTemModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule))
				.AddModule(typeof(EpuAutoFunctionsTemModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule),
					nameof(GeneralTemModule), nameof(EpuOptimizeOpticsModule))
				.AddModule(typeof(AtlasServiceModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule),
					nameof(GeneralTemModule))
				.AddModule(typeof(AtlasModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule),
					nameof(GeneralTemModule))
				.AddModule(typeof(EpuModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule), nameof(AtlasModule),
					nameof(GeneralTemModule))
				.AddModule(typeof(DMPModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule))
				.AddModule(typeof(DecisionServiceModule), InitializationMode.OnDemand, nameof(DMPModule))
				.AddModule(typeof(EpuLandingPageModule), InitializationMode.OnDemand, nameof(EpuModule))
				.AddModule(typeof(ToolsModule), InitializationMode.OnDemand, nameof(EpuInfrastructureModule));
			// The sequencer modules do not depend on the infrastructure module. The atlas and EPU
			// sequencers depend only on SequencerFrameworkModule.
			catalog.AddModule(typeof(SequencerFrameworkModule), InitializationMode.OnDemand);
			catalog.AddModule(typeof(AtlasSequencerModule), InitializationMode.OnDemand, nameof(SequencerFrameworkModule));
			catalog.AddModule(typeof(EpuSequencerModule), InitializationMode.OnDemand, nameof(SequencerFrameworkModule));

			// The simulation module is registered only under this condition, and
			// LoadModulesAfterStartupChecks loads it under the same condition. The two checks must
			// stay in step.
			if (IsOffline && UseRemoteAutoloaderSimulator)
			{
				AddAtlasSimulationModule();
			}
		}

		protected override IEpuContainer CreateContainerProxy()
		{
			return new EpuContainer(Container);
		}

		protected override void ConfigureContainer()
		{
			base.ConfigureContainer();
			// Offline runs get the offline multi-grid license and online runs get the actual one.
			// It is registered as one instance that every resolve returns.
			ContainerProxy.RegisterInstance<IMultiGridLicense>(IsOffline ? MultiGridLicense.Offline : MultiGridLicense.Actual);

			ContainerProxy.RegisterType<ICheckMultiGridAvailability, CheckMultiGridAvailability>();
		}

		protected override void CreateTestAdapterWhenAvailable()
		{
			// If the port setting is missing, the adapter uses port 8001.
			var testAdapterPortNumber = ConfigHelper.GetIntFromAppSettings("TestAdapterPortNumber") ?? 8001;
			EPUTestAdapter = TestAdapterUtils.CreateTestAdapterWhenAvailable(
				testAdapterLoaderAssemblyPath: Path.GetFullPath("TestAdapterLoader.dll"),
				testAdapterAssemblyPath: Path.GetFullPath("EPU.TestAdapter.dll"),
				bootstrapper: this,
				remoteServicePort: testAdapterPortNumber);

			// A non-null adapter means one was created, and the window title shows this.
			if (EPUTestAdapter != null)
			{
				MainWindow.Title += " [RemoteTest]";
			}
		}

		protected override void DestroyTestAdapterWhenAvailable()
		{
			EPUTestAdapter.TryDispose();
		}

		/// <summary>
		/// The start-up checks initialize the last screening session through the atlas service: when none runs, the
		/// service (with its sequencer) starts before them, after the modules that it depends on.
		/// </summary>
		protected override Task BeforeStartupChecks()
		{
			return Task.Run(
				() =>
				{
					if (!IsAtlasServiceRunning())
					{
						var moduleManager = ContainerProxy.GetModuleManager();
						moduleManager.LoadModule(nameof(AtlasServiceModule));
						moduleManager.LoadModule(nameof(AtlasSequencerModule));
					}
				});
		}

		protected override async Task LoadModulesAfterStartupChecks()
		{
			await Task.Run(
				() =>
				{
					Log.Developer2.Information("Loading modules");
					var moduleManager = ContainerProxy.GetModuleManager();
					// Modules load in dependency order. GeneralTemModule comes first because the
					// auto-functions, atlas and EPU modules list it as a dependency.
					moduleManager.LoadModule(nameof(GeneralTemModule));
					moduleManager.LoadModule(nameof(EpuAutoFunctionsTemModule));

					// Repeats the check made in BeforeStartupChecks, so the atlas service and its
					// sequencer load here only if the service is still not reported running.
					if (!IsAtlasServiceRunning())
					{
						moduleManager.LoadModule(nameof(AtlasServiceModule));
						moduleManager.LoadModule(nameof(AtlasSequencerModule));
					}

					moduleManager.LoadModule(nameof(AtlasModule));
					moduleManager.LoadModule(nameof(EpuModule));
					moduleManager.LoadModule(nameof(RuntimeChecksModule));
					moduleManager.LoadModule(nameof(DMPModule));
					moduleManager.LoadModule(nameof(DecisionServiceModule));
					moduleManager.LoadModule(nameof(TrafficLightModule));
					moduleManager.LoadModule(nameof(SequencerFrameworkModule));
					moduleManager.LoadModule(nameof(EpuSequencerModule));

					if (IsLandingPageVisible)
					{
						moduleManager.LoadModule(nameof(EpuLandingPageModule));
						// Starts the landing page data service once its module has loaded.
						ContainerProxy.GetEpuLandingPageDataService().InitializeAsync();
					}

					if (IsOffline && UseRemoteAutoloaderSimulator)
					{
						LoadAutoloaderSimulationModule();
					}

					if (IsToolsTabVisible)
					{
						moduleManager.LoadModule(nameof(ToolsModule));
					}
				});
		}

		protected override void InitializeShell()
		{
			base.InitializeShell();
			Log.Developer2.Information($"Initializing shell for {AppName}");
		}

		/// <summary>
		/// Runs strictly in sequence after the base handler. Runtime checks load first, then health
		/// monitoring is initialized, and only then is OnConfigurationLogged called.
		/// </summary>
		protected override async Task OnIsInitializationDoneChangedExtra()
		{
			await base.OnIsInitializationDoneChangedExtra();
			await ContainerProxy.GetRuntimeChecksManager().LoadRuntimeChecksAsync();
			await ContainerProxy.GetHealthMonitoringService().Initialize();
			ContainerProxy.GetHealthMonitorInstrumentConfigurationEvents().OnConfigurationLogged();
		}

		protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
		{
			var adapters = base.ConfigureRegionAdapterMappings();
			// Ribbon controls used as regions get the ribbon adapter resolved from the container.
			// It is added on top of the base mappings.
			adapters.RegisterMapping(typeof(Ribbon), ContainerProxy.GetRibbonRegionAdapter());
			return adapters;
		}

		protected override System.Collections.Generic.IEnumerable<string> GetAtlasServiceCommandLineArgs()
		{
			// Passes every base argument to the atlas service and adds UseCategorization.
			return base.GetAtlasServiceCommandLineArgs().Append("UseCategorization");
		}

		/// <summary>
		/// Adds the atlas simulation module as on-demand, depending on AtlasModule. In this class
		/// it is called only from ConfigureModuleCatalog, under the offline and simulator
		/// condition.
		/// </summary>
		private void AddAtlasSimulationModule()
		{
			((ModuleCatalog) ModuleCatalog).AddModule(typeof(AtlasSimulationModule), InitializationMode.OnDemand, nameof(AtlasModule));
		}

		/// <summary>
		/// Loads the atlas simulation module, which is in the catalog only if
		/// AddAtlasSimulationModule ran.
		/// </summary>
		private void LoadAutoloaderSimulationModule()
		{
			var moduleManager = ContainerProxy.GetModuleManager();
			moduleManager.LoadModule(nameof(AtlasSimulationModule));
		}
	}
}
