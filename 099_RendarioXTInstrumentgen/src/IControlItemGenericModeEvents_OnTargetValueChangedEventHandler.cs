/*
 * Matches generic-mode OnTargetValueChanged, carrying the new enGenericMode target.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemGenericModeEvents_OnTargetValueChangedEventHandler([In()] enGenericMode State);
}
