/*
 * Delivers both logical limits, Minimum then Maximum, as doubles in one call.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnLogicalLimitsChangedEventHandler([In()] double Minimum, [In()] double Maximum);
}
