/*
 * Matches generic-mode OnValueChanged, carrying the current enGenericMode value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnValueChangedEventHandler([In()] enGenericMode State);
}
