/*
 * Handler delegate matching OnValueChanged, receiving the mask as an int.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterAxesMask2Events_OnValueChangedEventHandler([In] int newValue);
}
