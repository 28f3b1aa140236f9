/*
 * Handler delegate matching OnValueChanged, receiving an enParameterMillMode.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterMillModeEvents_OnValueChangedEventHandler([In] enParameterMillMode newValue);
}
