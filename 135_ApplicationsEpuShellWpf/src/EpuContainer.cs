/*
 * Wraps the Unity container in a proxy that returns typed services. Each getter resolves its type
 * from the wrapped container through the inherited GetResolvedType, so callers such as the
 * bootstrapper need no casts. The proxy keeps no state of its own: every call resolves again, and
 * what it gets back depends on how that type was registered.
 */
using Applications.Epu.Database.ClientInterface;
using Applications.Epu.LandingPage.BusinessLogic;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.ShellWpf.Common.UnityExtensions;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models;
using Microsoft.Practices.Unity;

namespace Applications.Epu.ShellWpf
{
	public class EpuContainer : ApplicationUnityContainerProxy, IEpuContainer
	{
		public EpuContainer(IUnityContainer container) : base(container)
		{
		}

		public IAppHealthMonitoringService GetHealthMonitoringService()
		{
			return GetResolvedType<IAppHealthMonitoringService>();
		}

		public IHealthMonitorInstrumentConfigurationEvents GetHealthMonitorInstrumentConfigurationEvents()
		{
			return GetResolvedType<IHealthMonitorInstrumentConfigurationEvents>();
		}

		public RibbonRegionAdapter GetRibbonRegionAdapter()
		{
			return GetResolvedType<RibbonRegionAdapter>();
		}

		public IEpuDbClient GetEpuDbClient()
		{
			return GetResolvedType<IEpuDbClient>();
		}

		public IEpuLandingPageDataService GetEpuLandingPageDataService()
		{
			return GetResolvedType<IEpuLandingPageDataService>();
		}
	}
}
