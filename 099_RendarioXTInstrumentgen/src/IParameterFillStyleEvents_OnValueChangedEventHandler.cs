/*
 * Handler delegate matching OnValueChanged, receiving an enParameterFillStyle.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterFillStyleEvents_OnValueChangedEventHandler([In] enParameterFillStyle newValue);
}
