/*
 * Parameterless handler delegate matching OnValueChanged, which passes no value.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterPositionEvents_OnValueChangedEventHandler();
}
