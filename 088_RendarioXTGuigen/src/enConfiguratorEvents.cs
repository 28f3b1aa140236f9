/*
 * Numbers the configurator's events.
 */
namespace Rendario.XT.Gui.gen
{
	public enum enConfiguratorEvents
	{
		/// <summary>
		/// Matches the DispId 1 of IConfiguratorEvents.OnConfigurationChanged.
		/// </summary>
		event_OnConfigurationChanged = 1
	}
}
