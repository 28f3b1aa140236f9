/*
 * Matches source-mode OnTargetValueChanged, carrying the new enFegSourceMode target.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnTargetValueChangedEventHandler([In()] enFegSourceMode State);
}
