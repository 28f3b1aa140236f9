/*
 * Drift tube energy offset, frame exposure time and frame count, laid out sequentially with 8-byte
 * packing.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 8)]
[Guid("27986624-1CA2-4CAC-9880-BF0901691452")]
public struct ExposureSettingsMultiEELS
{
	[MarshalAs(UnmanagedType.R8)] public double driftTubeEnergyOffset;
	[MarshalAs(UnmanagedType.R8)] public double frameExposureTime;
	/// <summary>
	/// The two doubles take offsets 0 and 8 and this count takes offset 16, padded to 24 bytes in
	/// total.
	/// </summary>
	[MarshalAs(UnmanagedType.U4)] public UInt32 numberOfFramesToAverage;
}
}
