/*
 * Handler delegate matching OnValueChanged, receiving an enEndpointDetectionEndpointType.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterEndpointTypeEvents_OnValueChangedEventHandler([In] enEndpointDetectionEndpointType newValue);
}
