/*
 * Handler delegate matching OnValueChanged, receiving an enParameterCircularScanType.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterCircularScanTypeEvents_OnValueChangedEventHandler([In] enParameterCircularScanType newValue);
}
