/*
 * Sensor area record: an integer id followed by the imaging area size, the pixel size and the
 * position from the reference, laid out sequentially with 8-byte packing.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 8)]
[Guid("9C477A7E-4475-4257-9FCA-8B4C47855B18")]
public struct EelsSensorAreaInformation
{
	[MarshalAs(UnmanagedType.I4)] public Int32 sensorAreaId;
	public Size2dInt imagingArea;
	public Size2dDouble PhysicalPixelSize;
	public Size2dDouble imagingAreaPositionFromReference;
}
}
