/*
 * Retractable device bound to one named object-model object; all behaviour comes from
 * RetractableDevice, with session and name passed straight through.
 */
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.RetractableDevices
{
	internal class CompustageRetractableDevice : RetractableDevice
	{
		public CompustageRetractableDevice(
			SessionInformation sessionInformation,
			string objectModelObjectName)
			: base(sessionInformation, objectModelObjectName)
		{
		}
	}
}
