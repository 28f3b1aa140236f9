/*
 * COM vtable interface with a single read-only Output property. The property comes back as a bare
 * IUnknown object that callers cast.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("FF8E06F1-5E49-48EB-8651-EFEE45948B60")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAcquisitionOutput
{
	[DispId(1610678272)]
	object Output
	{
		[return: MarshalAs(UnmanagedType.IUnknown)]
		get;
	}

}
}
