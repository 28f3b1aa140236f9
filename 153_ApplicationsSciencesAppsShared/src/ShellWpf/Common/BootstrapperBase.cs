using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.GridAtlas.ServiceGrpc;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Controller;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model;
using CommonServiceLocator;
using JalsaFen.Core.Utilities.Dispose;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.ShellWpf.Common;

/// <summary>
///     Starts a science app's shell: its container, module catalog, instrument provider (the offline instrument when
///     the app runs offline), region adapters, main window and startup modules; once the shell shows, it runs the
///     app's start-up checks (the <see cref="IExecutorChecks" /> that its modules register) and, once they pass, loads
///     the modules that wait for them. An app derives from it, adds its modules and registrations, and hands out its
///     container proxy.
/// </summary>
public abstract class BootstrapperBase<TContainerProxy, TAppResources> : DisposableObjectBase, IBootstrapper
	where TContainerProxy : class
	where TAppResources : IAppResources, new()
{
	/// <summary>
	///     The grid atlas service's process, named after its assembly.
	/// </summary>
	public const string AtlasServiceProcessName = "Applications.SciencesAppsShared.GridAtlas.ServiceGrpc";

	/// <summary>
	///     The name under which the container holds the atlas service's command-line arguments.
	/// </summary>
	public const string AtlasServiceCommandLineArgsName = "AtlasServiceCommandLineArgs";

	protected static readonly ILogMessage Log = new LogMessage("ShellWpf", typeof(BootstrapperBase<TContainerProxy, TAppResources>));

	protected BootstrapperBase()
	{
		ConfigHelper = new ConfigHelper();
		IsOffline = OfflineApplicationHelper.IsOffline(configHelper: ConfigHelper);
		AppResources = new TAppResources();
	}

	protected IConfigHelper ConfigHelper { get; }

	protected bool IsOffline { get; }

	protected TAppResources AppResources { get; }

	protected string AppName => AppResources.AppTitle;

	protected IUnityContainer Container { get; private set; }

	protected IModuleCatalog ModuleCatalog { get; private set; }

	protected TContainerProxy ContainerProxy { get; private set; }

	/// <summary>
	///     The shell window, named by its interface so that the bootstrapper's type loads where WPF does not run (its
	///     container and module catalog need no window).
	/// </summary>
	protected IShellWindow MainWindow { get; private set; }

	private OmpInstrumentProvider InstrumentProvider { get; set; }

	/// <summary>
	///     Set once the modules that wait for the startup checks have loaded.
	/// </summary>
	public bool IsInitializationDone { get; private set; }

	/// <summary>
	///     Set when the start-up checks have passed: the load of the modules that wait for them and the app's last steps.
	/// </summary>
	protected Task Initialization { get; private set; }

	/// <summary>
	///     Where the modules load once the checks have passed: the thread that started the checks (the shell's), else
	///     the thread pool.
	/// </summary>
	private TaskScheduler InitializationScheduler { get; set; }

	public void Run()
	{
		Log.Developer2.Information($"Starting {AppName}{(IsOffline ? " offline" : string.Empty)}");
		ConfigureContainerAndModuleCatalog();
		Container.RegisterInstance(ConfigureRegionAdapterMappings());

		MainWindow = CreateShell();
		InitializeShell();
		// Initializes the modules that load at startup; the others wait for LoadModulesAfterStartupChecks.
		Container.Resolve<IModuleManager>().Run();
		CreateTestAdapterWhenAvailable();
		MainWindow.Show();
		((Window)MainWindow).Dispatcher.InvokeAsync(OnShellShownAsync);
	}

	public void Shutdown()
	{
		Log.Developer2.Information($"Shutting down {AppName}");
		DestroyTestAdapterWhenAvailable();
		InstrumentProvider?.Dispose();
	}

	/// <summary>
	///     The container, the module catalog and the container proxy with their registrations: the part of the start
	///     that needs no window.
	/// </summary>
	protected void ConfigureContainerAndModuleCatalog()
	{
		Container = new UnityContainer();
		ModuleCatalog = new ModuleCatalog();
		ConfigureModuleCatalog();
		ContainerProxy = CreateContainerProxy();
		ConfigureContainer();
	}

	protected abstract TContainerProxy CreateContainerProxy();

	protected virtual void ConfigureModuleCatalog()
	{
	}

	/// <summary>
	///     Registers the container, its proxy, the module catalog and manager, the region manager, the configuration, the app's
	///     resources, the instrument provider and the atlas service's command line.
	/// </summary>
	protected virtual void ConfigureContainer()
	{
		var serviceLocator = new UnityServiceLocator(Container);
		ServiceLocator.SetLocatorProvider(() => serviceLocator);
		Container.RegisterInstance<IUnityContainer>(Container);
		Container.RegisterInstance<IServiceLocator>(serviceLocator);
		// Modules that register through the app's container proxy take it as IUnityContainerProxy.
		if (ContainerProxy is IUnityContainerProxy containerProxy)
		{
			Container.RegisterInstance(containerProxy);
		}
		Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
		Container.RegisterInstance<IModuleManager>(new ModuleManager(new ModuleInitializer(serviceLocator), ModuleCatalog));
		Container.RegisterInstance<IRegionManager>(new RegionManager(serviceLocator));
		Container.RegisterInstance<IConfigHelper>(ConfigHelper);
		Container.RegisterInstance<IAppResources>(AppResources);
		InstrumentProvider = new OmpInstrumentProvider(IsOffline, InstrumentMode.Tem, ConfigHelper);
		Container.RegisterInstance<IOmpInstrumentProvider>(InstrumentProvider);
		Container.RegisterInstance(typeof(IEnumerable<string>), AtlasServiceCommandLineArgsName, GetAtlasServiceCommandLineArgs().ToArray(), new ContainerControlledLifetimeManager());
	}

	/// <summary>
	///     Prism's default region adapters: a content control shows one view of its region, an items control all of them.
	/// </summary>
	protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
	{
		var mappings = new RegionAdapterMappings();
		mappings.RegisterMapping(typeof(ContentControl), new ContentControlRegionAdapter());
		mappings.RegisterMapping(typeof(ItemsControl), new ItemsControlRegionAdapter());
		return mappings;
	}

	/// <summary>
	///     The shell: a window with the app's title, whose content the modules fill through their regions.
	/// </summary>
	protected virtual IShellWindow CreateShell()
	{
		return new ShellWindow { Title = AppName, WindowState = WindowState.Maximized };
	}

	protected virtual void InitializeShell()
	{
		Application.Current.MainWindow = (Window)MainWindow;
	}

	protected virtual void CreateTestAdapterWhenAvailable()
	{
	}

	protected virtual void DestroyTestAdapterWhenAvailable()
	{
	}

	protected virtual Task LoadModulesAfterStartupChecks()
	{
		return Task.CompletedTask;
	}

	protected virtual Task OnIsInitializationDoneChangedExtra()
	{
		return Task.CompletedTask;
	}

	/// <summary>
	///     The atlas service's command line: the app as its client, offline when the app is.
	/// </summary>
	protected virtual IEnumerable<string> GetAtlasServiceCommandLineArgs()
	{
		yield return CmdLineKeys.ClientIdKey + AppName;
		if (IsOffline)
		{
			yield return CmdLineKeys.UseOffline;
		}
	}

	protected bool IsAtlasServiceRunning()
	{
		return Process.GetProcessesByName(AtlasServiceProcessName).Length != 0;
	}

	private async Task OnShellShownAsync()
	{
		try
		{
			await RunStartupChecksAsync();
		}
		catch (Exception e)
		{
			Log.Developer1.Error(nameof(OnShellShownAsync), "Starting the start-up checks failed: {0}", e.ToString());
		}
	}

	/// <summary>
	///     Runs the app's start-up checks: once they pass, or the user goes on without them, the modules that wait for
	///     them load; when the user quits, the app ends.
	/// </summary>
	protected async Task RunStartupChecksAsync()
	{
		await BeforeStartupChecks();
		InitializationScheduler = SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;
		var globalRegionController = new GlobalRegionController();
		globalRegionController.OnInitializationDoneChanged += OnStartupChecksPassed;
		globalRegionController.OnInitializationAborteChanged += (sender, e) => OnStartupChecksAborted();
		StartStartupChecks(globalRegionController, Container.Resolve<IExecutorChecks>(), Container.Resolve<IFolderBrowserRequestService>());
	}

	/// <summary>
	///     What the checks need before they run.
	/// </summary>
	protected virtual Task BeforeStartupChecks()
	{
		return Task.CompletedTask;
	}

	/// <summary>
	///     Starts the checks off the user-interface thread and shows their window over the shell until they pass.
	/// </summary>
	protected virtual void StartStartupChecks(IGlobalRegionController globalRegionController, IExecutorChecks startupChecksExecutor,
		IFolderBrowserRequestService folderBrowserRequestService)
	{
		var startupChecks = new StartupChecks.UserInterfaceWpf.Model.StartupChecks((Window)MainWindow);
		globalRegionController.OnInitializationDoneChanged += (sender, e) => startupChecks.HideDialog();
		startupChecks.StartAsync(globalRegionController, startupChecksExecutor, folderBrowserRequestService, ConfigHelper);
		startupChecks.ShowDialog();
	}

	private void OnStartupChecksAborted()
	{
		Log.Developer2.Information("The start-up checks did not pass: quitting");
		Application.Current.Dispatcher.BeginInvoke(new Action(Application.Current.Shutdown));
	}

	private void OnStartupChecksPassed(object sender, EventArgs e)
	{
		Initialization = Task.Factory.StartNew(LoadModulesAfterStartupChecksAsync, CancellationToken.None, TaskCreationOptions.None, InitializationScheduler).Unwrap();
	}

	private async Task LoadModulesAfterStartupChecksAsync()
	{
		try
		{
			await LoadModulesAfterStartupChecks();
			IsInitializationDone = true;
			await OnIsInitializationDoneChangedExtra();
		}
		catch (Exception e)
		{
			Log.Developer1.Error(nameof(LoadModulesAfterStartupChecksAsync), "Loading the modules failed: {0}", e.ToString());
			throw;
		}
	}
}
