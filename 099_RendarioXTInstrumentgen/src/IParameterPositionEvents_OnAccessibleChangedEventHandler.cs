/*
 * Handler delegate matching OnAccessibleChanged, receiving an enAccessType.
 */
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IParameterPositionEvents_OnAccessibleChangedEventHandler([In] enAccessType AccessType);
}
