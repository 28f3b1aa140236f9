/*
 * Delegate passing the new sensitivity as a double; not COM-visible.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents__OnSensitivityChangedEventHandler([In()] double Value);
}
