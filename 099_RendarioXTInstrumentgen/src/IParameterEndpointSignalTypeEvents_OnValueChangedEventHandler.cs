/*
 * Handler delegate matching OnValueChanged, receiving an enEndpointDetectionSignalType.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterEndpointSignalTypeEvents_OnValueChangedEventHandler([In] enEndpointDetectionSignalType newValue);
}
