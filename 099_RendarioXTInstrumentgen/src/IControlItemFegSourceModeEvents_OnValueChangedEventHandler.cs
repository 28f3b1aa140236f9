/*
 * Matches source-mode OnValueChanged, carrying the current enFegSourceMode value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFegSourceModeEvents_OnValueChangedEventHandler([In()] enFegSourceMode State);
}
