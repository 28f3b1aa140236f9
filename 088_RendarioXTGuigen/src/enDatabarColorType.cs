/*
 * Color slots 0 to 7 pair an active and an inactive view for each of four states.
 */
namespace Rendario.XT.Gui.gen
{
	public enum enDatabarColorType
	{
		enDatabarColorActiveViewUnavailable = 0,
		enDatabarColorInactiveViewUnavailable,
		enDatabarColorActiveViewIdle,
		enDatabarColorInactiveViewIdle,
		enDatabarColorActiveViewAcquiring,
		enDatabarColorInactiveViewAcquiring,
		enDatabarColorActiveViewStopping,
		enDatabarColorInactiveViewStopping,
		/// <summary>
		/// Takes the value 8, one past the last slot, so it can size an array of colors.
		/// </summary>
		enDatabarColorCount
	}
}
