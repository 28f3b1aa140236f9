/*
 * Handler delegate matching OnValueChanged, receiving an enParameterCircularScanDirection.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterCircularScanDirectionEvents_OnValueChangedEventHandler([In] enParameterCircularScanDirection newValue);
}
