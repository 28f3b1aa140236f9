/*
 * Delegate passing the measured reading as a double; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnMeasuredValueChangedEventHandler([In()] double Value);
}
