/*
 * Plugs the traffic light UI into a Prism shell, but only when the traffic light service reports
 * itself available. Initialize checks the service first. RegisterTypes then puts the service's
 * configuration and one shared TrafficLightViewModel into the Unity container, and attaches
 * TrafficLightView to the TrafficLightRegion region.
 */
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf.Views;
using JalsaFen.Core.Utilities.Dispose;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Regions;

namespace Applications.SciencesAppsShared.TrafficLight.UserInterfaceWpf
{
    public sealed class TrafficLightModule : DisposableObjectBase, IModule
    {
        private IUnityContainer Container { get; }

        private IRegionManager RegionManager { get; }

        private ITrafficLightService Service { get; }


        public TrafficLightModule(IUnityContainer container, IRegionManager regionManager, ITrafficLightService trafficLightService)
        {
            Container = container;
            RegionManager = regionManager;
            Service = trafficLightService;
        }

        public void Initialize()
        {
            // When the service is unavailable nothing is registered, so the region never gets this
            // view and the view model is never resolved.
            if (!Service.Available)
            {
                return;
            }

            RegisterTypes();
        }

        private void RegisterToRegion<T>(string region)
        {
            RegionManager.RegisterViewWithRegion(region, typeof (T));
        }

        private void RegisterTypes()
        {
            Container.RegisterInstance(typeof(ITrafficLightConfiguration), Service.Configuration);
            // ContainerControlledLifetimeManager makes every resolve from this container return
            // the same instance.
            Container.RegisterType<TrafficLightViewModel>(new ContainerControlledLifetimeManager());

            RegisterToRegion<TrafficLightView>("TrafficLightRegion");
        }
    }
}
