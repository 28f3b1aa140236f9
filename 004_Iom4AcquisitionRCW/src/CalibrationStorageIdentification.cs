/*
 * Pairs an integer identifier with a name, laid out sequentially for COM marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 8)]
[Guid("2BFA2BA1-93D7-407A-9C4C-403CAA6F106B")]
public struct CalibrationStorageIdentification
{
	[MarshalAs(UnmanagedType.I4)] public Int32 identifier;
	/// <summary>
	/// Crosses the COM boundary as a BSTR.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)] public string Name;
}
}
