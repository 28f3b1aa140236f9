/*
 * Frame exposure time and an unsigned count of frames to average, laid out sequentially with
 * 8-byte packing.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 8)]
[Guid("0F58A1F6-D284-437A-8958-58DD4ABDAD88")]
public struct ExposureSettingsFreeEELS
{
	[MarshalAs(UnmanagedType.R8)] public double frameExposureTime;
	/// <summary>
	/// The double sits at offset 0 and this count at 8, padded to 16 bytes in total.
	/// </summary>
	[MarshalAs(UnmanagedType.U4)] public UInt32 numberOfFramesToAverage;
}
}
