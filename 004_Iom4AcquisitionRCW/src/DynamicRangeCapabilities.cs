/*
 * Integer step limits for low and high range plus a high-dynamic-range support flag, packed on
 * 4-byte boundaries for marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct DynamicRangeCapabilities
{
	[MarshalAs(UnmanagedType.I4)] public Int32 maximumStepsLow;
	[MarshalAs(UnmanagedType.I4)] public Int32 maximumStepsHigh;
	[MarshalAs(UnmanagedType.VariantBool)] public bool supportsHighDynamicRange;
}
}
