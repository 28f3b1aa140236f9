/*
 * Handler delegate matching OnValueChanged, receiving an enParameterRCSScanMethod.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterRCSScanMethodEvents_OnValueChangedEventHandler([In] enParameterRCSScanMethod newValue);
}
