/*
 * Delegate passing the current value as a double; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnValueChangedEventHandler([In()] double Value);
}
