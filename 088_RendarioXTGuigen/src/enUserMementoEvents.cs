/*
 * Numbers the memento's events; event_OnUserMementoChanged is 1, matching its DispId.
 */
namespace Rendario.XT.Gui.gen
{
	public enum enUserMementoEvents
	{
		event_OnUserMementoChanged = 1
	}
}
