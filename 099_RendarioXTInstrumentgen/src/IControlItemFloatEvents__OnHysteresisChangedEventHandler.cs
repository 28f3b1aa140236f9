/*
 * Delegate passing the new hysteresis as a double; not COM-visible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents__OnHysteresisChangedEventHandler([In()] double Value);
}
