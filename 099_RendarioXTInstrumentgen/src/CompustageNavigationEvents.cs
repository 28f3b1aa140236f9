/*
 * Numeric event ids 273, 274 and 275, one per navigation event, in consecutive order.
 */
namespace Rendario.XT.Instrument.gen
{

	public enum CompustageNavigationEvents 
	{
		event_Compustage_LinkingStateChanged = 273,
		event_Compustage_LinkingAllowedChanged = 274,
		event_Compustage_CompucentricFlipAllowedChanged = 275,
	}
}
