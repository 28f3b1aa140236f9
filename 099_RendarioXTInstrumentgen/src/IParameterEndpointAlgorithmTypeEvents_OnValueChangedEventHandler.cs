/*
 * Handler delegate matching OnValueChanged, receiving an enEndpointDetectionAlgorithmType.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterEndpointAlgorithmTypeEvents_OnValueChangedEventHandler([In] enEndpointDetectionAlgorithmType newValue);
}
