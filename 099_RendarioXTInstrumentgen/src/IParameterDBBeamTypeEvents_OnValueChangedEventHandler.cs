/*
 * Handler delegate matching OnValueChanged, receiving an enDBBeamType.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterDBBeamTypeEvents_OnValueChangedEventHandler([In] enDBBeamType newValue);
}
