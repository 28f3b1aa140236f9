/*
 * Handler delegate matching OnValueChanged, receiving an enParameterAreaCalculation.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterAreaCalculationEvents_OnValueChangedEventHandler([In] enParameterAreaCalculation newValue);
}
