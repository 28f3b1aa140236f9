/*
 * Holds a gain and offset value for one segment at one shaping time, plus a calibrated flag. The
 * fields are laid out in declaration order with 8-byte packing for COM marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 8)]
[Guid("C2216F98-99E4-46C1-AC58-A1A46CA8A475")]
public struct CalibratedGainOffset
{
	[MarshalAs(UnmanagedType.I4)] public Int32 segmentId;
	[MarshalAs(UnmanagedType.R8)] public double shapingTime;
	[MarshalAs(UnmanagedType.R8)] public double gain;
	[MarshalAs(UnmanagedType.R8)] public double offset;
	/// <summary>
	/// Marshalled as a 2-byte VARIANT_BOOL, not as a 4-byte Win32 BOOL.
	/// </summary>
	[MarshalAs(UnmanagedType.VariantBool)] public bool calibrated;
}
}
