/*
 * Read/write flag for aligning the integrated image, plus a read-only MinimumExposureTime. The
 * members map to vtable slots in declaration order, so reordering them breaks calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("D4D33C9D-FF46-4E06-B1B1-7EAE1364D754")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAlignIntegratedImage
{
	[DispId(1610678272)]
	bool AlignIntegratedImage
	{
		get;
		[param: In]
		set;
	}

	[DispId(1610678274)]
	double MinimumExposureTime
	{
		get;
	}
}
}
