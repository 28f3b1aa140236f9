/*
 * COM vtable interface with a single read/write AutoTemperatureControl flag, whose getter and
 * setter fill vtable slots in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("45D226AA-3F55-4CBF-ADC7-91EC46680860")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAutoTemperatureControl
{
	[DispId(1610678272)]
	bool AutoTemperatureControl
	{
		get;
		[param: In]
		set;
	}

}
}
