/*
 * COM vtable interface with one read/write flag, CloseShutterDuringReadout. Because the interface
 * is IUnknown-based, the getter and setter occupy vtable slots in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("17EC221A-1BDA-4E3B-904C-4063718199C1")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAcquisitionExposureControl
{
	[DispId(1610678272)]
	bool CloseShutterDuringReadout
	{
		get;
		[param: In]
		set;
	}

}
}
