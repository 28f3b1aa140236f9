using Applications.Epu.Database.ClientInterface;
using Applications.Epu.LandingPage.BusinessLogic;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.ShellWpf.Common.UnityExtensions;
using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models;

namespace Applications.Epu.ShellWpf
{
	/// <summary>
	/// an IApplicationUnityContainerProxy for ease of development to get resolved types
	/// adds proper types to make the concrete classes easier to read and not require casting because 
	/// of the return of IUnityContainer in a normal container
	/// </summary>
	public interface IEpuContainer : IApplicationUnityContainerProxy
	{
		/// <summary>
		/// Typed getters, so callers need no casts from the untyped resolve. The Bootstrapper uses
		/// them during startup.
		/// </summary>
		IAppHealthMonitoringService GetHealthMonitoringService();
		IHealthMonitorInstrumentConfigurationEvents GetHealthMonitorInstrumentConfigurationEvents();
		/// <summary>
		/// Returns the concrete adapter type, as the Ribbon mapping expects.
		/// </summary>
		RibbonRegionAdapter GetRibbonRegionAdapter();
		IEpuDbClient GetEpuDbClient();
		IEpuLandingPageDataService GetEpuLandingPageDataService();
	}
}
