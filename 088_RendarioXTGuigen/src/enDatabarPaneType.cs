/*
 * Pane kinds from 0 to 4; the DAT_ names alias three of them, so a switch cannot list both names
 * of a pair as separate cases.
 */
namespace Rendario.XT.Gui.gen
{
	public enum enDatabarPaneType
	{
		enDatabarPaneItem = 0,
		enDatabarPaneIcon,
		enDatabarPaneMicronBar,
		enDatabarPaneLabel,
		enDatabarPaneBitmap,
		DAT_PANE_INFO = enDatabarPaneItem,
		DAT_PANE_ICON = enDatabarPaneIcon,
		DAT_PANE_BITMAP = enDatabarPaneBitmap
	}
}
