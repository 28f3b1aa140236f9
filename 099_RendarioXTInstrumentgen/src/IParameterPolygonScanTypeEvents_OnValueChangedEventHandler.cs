/*
 * Handler delegate matching OnValueChanged, receiving an enParameterPolygonScanType.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterPolygonScanTypeEvents_OnValueChangedEventHandler([In] enParameterPolygonScanType newValue);
}
