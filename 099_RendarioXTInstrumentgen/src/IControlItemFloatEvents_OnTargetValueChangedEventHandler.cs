/*
 * Delegate passing the new target as a double, named pValue.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemFloatEvents_OnTargetValueChangedEventHandler([In()] double pValue);
}
