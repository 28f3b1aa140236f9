namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf
{
    using Infrastructure.Common;
    using ViewModels;
    using Views;
    using Prism.Modularity;
    using Prism.Regions;
    using Rendario.Applications.Common.Omp.Interface;
    using System.ComponentModel.Design;
    using Views.SimulationImages;
    using Views.DMP;
    using Microsoft.Practices.Unity;
    using Views.OfflineInstrument;
    using Views.TEMUtils;
    using Views.SystemInfo;
    using Views.TrafficLight;
    using JalsaFen.Core.Utilities.Extensions;

    /// <summary>
    /// The module responsible for Tools.
    /// </summary>
    public class ToolsModule : IModule
    {
        /// <summary>
        /// Container for registration.
        /// </summary>
        private IUnityContainerProxy Container { get; }

        /// <summary>
        /// RegionManager for UI purposes.
        /// </summary>
        private IRegionManager RegionManager { get; }

        /// <summary>
        /// Helper class to get and save configuration with files OMP_Config and user.config.
        /// </summary>
        private IConfigHelper ConfigHelper { get; }

        /// <summary>
        /// Constructor for the module.
        /// </summary>
        /// <param name="container">The container for registration.</param>
        /// <param name="regionManager">The RegionManager for UI purposes.</param>
        /// <param name="configHelper">Helper class to get and save configuration with files OMP_Config and user.config.</param>
        public ToolsModule(IUnityContainerProxy container, IRegionManager regionManager, IConfigHelper configHelper)
        {
            // A null dependency fails here at module construction rather than later inside
            // Initialize, where the failing registration would be harder to trace.
            Container = container.ThrowWhenNull(nameof(container));
            RegionManager = regionManager.ThrowWhenNull(nameof(regionManager));
            ConfigHelper = configHelper.ThrowWhenNull(nameof(configHelper));
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
            // The tab views come first so the regions they host exist before any task adds its
            // ribbon group, list item or main view to them.
            RegisterToolsTab();
            // Each task registers its view model before its views, because the views take that
            // view model in their constructors and are resolved through the container.
            RegisterSimulationImages();

            // The data management, installation utilities and system information tasks are
            // registered in every mode; only the simulation images, offline instrument and traffic
            // light tasks depend on the mode.
            RegisterDMP();
            RegisterOfflineInstrument();
            RegisterTemUtils();
            RegisterSystemInfo();
            RegisterOfflineTrafficLightSimulation();
        }

        /// <summary>
        /// Registers tab Tools.
        /// </summary>
        private void RegisterToolsTab()
        {
            // Views for registration
            Container.RegisterType<ToolsViewModel>();

            // The three tab views all take ToolsViewModel, so the top, left and middle regions
            // share one data context type.
            RegisterToRegion<ToolsRibbonTabView>("TopRegion");
            RegisterToRegion<TasksView>("LeftRegion");
            RegisterToRegion<TasksMainView>("MiddleRegion");
        }

        /// <summary>
        /// Registers the Simulation images task in Tools.
        /// </summary>
        private void RegisterSimulationImages()
        {
            // A missing app setting reads as false through GetValueOrDefault, so the task then
            // appears only if the simulation mode check reports true.
            var isApplicationInSimulation = ConfigHelper.GetBoolFromAppSettings("IsApplicationInSimulation")
                                   .GetValueOrDefault();
            //Always true when we are in simulation applications.
            var isMicroscopeInSimulation = Rendario.Applications.Common.Omp.Interface.Simulation.SimulationMode.IsApplicationInSimulation();

            // When not in simulation, there is no need to register the simulation images task
            if (!isApplicationInSimulation && !isMicroscopeInSimulation)
            {
                // Either flag being true is enough to show the task; both must be false to skip
                // it.
                return;
            }

            // The Task view model
            Container.RegisterType<SimulationImagesTaskViewModel>();

            // Task views are added to regions in the order registered, which sets their position
            // next to other tasks in the same region.
            RegisterToRibbon<SimulationImagesRibbonGroupView>();
            RegisterToTaskList<Views.SimulationImages.TaskItemView>();
            RegisterToTaskMain<Views.SimulationImages.MainView>();
        }

        /// <summary>
        /// Registers the DMP utilities task in Tools.
        /// </summary>
        private void RegisterDMP()
        {
            Container.RegisterType<DMPTaskViewModel>();

            RegisterToRibbon<DMPRibbonGroupView>();
            RegisterToTaskList<Views.DMP.TaskItemView>();
            RegisterToTaskMain<Views.DMP.MainView>();
        }

        /// <summary>
        /// Registers the offline instrument task in Tools.
        /// </summary>
        private void RegisterOfflineInstrument()
        {
            // Offline mode is read once at start-up; changing it later does not add or remove this
            // task until the module initializes again.
            var isAppInOfflineMode = OfflineApplicationHelper.IsOffline();

            // When not offline, there is no need to register the offline instrument task
            if (!isAppInOfflineMode)
            {
                return;
            }

            // The Task view model
            Container.RegisterType<OfflineInstrumentViewModel>();

            // The offline instrument task adds two ribbon groups, while every other task adds one.
            RegisterToRibbon<OfflineInstrumentRibbonGroupView>();
            RegisterToRibbon<OfflineInstrumentSaveRibbonGroupView>();
            RegisterToTaskList<Views.OfflineInstrument.TaskItemView>();
            RegisterToTaskMain<Views.OfflineInstrument.MainView>();
        }

        /// <summary>
        /// Registers the TEM install utils task in Tools.
        /// </summary>
        private void RegisterTemUtils()
        {
            Container.RegisterType<TemUtilsViewModel>();

            RegisterToRibbon<TemUtilsRibbonGroupView>();
            RegisterToTaskList<Views.TEMUtils.TaskItemView>();
            RegisterToTaskMain<Views.TEMUtils.MainView>();
        }

        /// <summary>
        /// Registers the info task in Tools.
        /// </summary>
        private void RegisterSystemInfo()
        {
            Container.RegisterType<SystemInfoViewModel>();

            RegisterToRibbon<SystemInfoRibbonGroupView>();
            RegisterToTaskList<Views.SystemInfo.TaskItemView>();
            RegisterToTaskMain<Views.SystemInfo.MainView>();
        }

        /// <summary>
        /// Registers the contents for the offline traffic light control panel task in tools.
        /// </summary>
        private void RegisterOfflineTrafficLightSimulation() {
            // This repeats the offline check made for the offline instrument task, so both
            // offline-only tasks are shown or hidden together.
            var isAppInOfflineMode = OfflineApplicationHelper.IsOffline();

            // When not offline, there is no need to register the offline traffic light simulation task
            if (!isAppInOfflineMode)
            {
                return;
            }

            // The Task view model
            Container.RegisterType<ToolsTabTrafficLightViewModel>();

            RegisterToRibbon<TrafficLightRibbonGroupView>();
            RegisterToTaskList<Views.TrafficLight.TaskItemView>();
            RegisterToTaskMain<Views.TrafficLight.MainView>();
        }

        /// <summary>
        /// Registers the specified view to the RegionManager.
        /// </summary>
        /// <typeparam name="T">The element to register as view.</typeparam>
        /// <param name="region">The region where to register the element.</param>
        private void RegisterToRegion<T>(string region)
        {
            // The view type is given rather than an instance, so the region creates the view when
            // the region is shown and resolves its constructor arguments then.
            RegionManager.RegisterViewWithRegion(region, typeof(T));
        }

        /// <summary>
        /// Registers the specified view to the RegionManager on task list region.
        /// </summary>
        /// <typeparam name="T">The element to register as view.</typeparam>
        private void RegisterToTaskList<T>()
        {
            // This region name must match the name used by the tab's task list view, or the task
            // items are never shown.
            RegisterToRegion<T>("ToolsRegionNamesTasksList");
        }

        /// <summary>
        /// Registers the specified view to the RegionManager on task main region.
        /// </summary>
        /// <typeparam name="T">The element to register as view.</typeparam>
        private void RegisterToTaskMain<T>()
        {
            // This region name must match the name used by the tab's main view, or the task
            // contents are never shown.
            RegisterToRegion<T>("ToolsRegionNamesTasksMain");
        }

        /// <summary>
        /// Registers the specified view to the RegionManager on ribbon tab region.
        /// </summary>
        /// <typeparam name="T">The element to register as view.</typeparam>
        private void RegisterToRibbon<T>()
        {
            // This region name must match the name used by the ribbon tab view, or the ribbon
            // groups are never shown.
            RegisterToRegion<T>("ToolsRegionNamesRibbonTab");
        }
    }
}
