/*
 * Exposes one read-only flag, HideAfterStartup, for implementers to report.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Behaviors
{
	public interface IGlobalRegionAware
	{
		bool HideAfterStartup { get;}
	}
}
