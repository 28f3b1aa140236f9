/*
 * Read-only camera geometry: the sensor size in integer units, the physical pixel size and the
 * calibrated pixel size. The two pixel sizes use the double-based size type.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("F252F19C-EBEB-4CAD-A25E-B5D5AFF34069")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICameraInformation
{
	[DispId(1610678272)]
	Size2dInt SensorSize
	{
		get;
	}

	[DispId(1610678273)]
	Size2dDouble PhysicalPixelSize
	{
		get;
	}

	[DispId(1610678274)]
	Size2dDouble CalibratedPixelSize
	{
		get;
	}

}
}
