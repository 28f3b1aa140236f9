/*
 * Read-only Name and Description strings of a calibration, each returned as a BSTR that the
 * marshaller converts to a .NET string.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("F1BF0B11-0736-448F-9526-418AD61328E4")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICalibrationIdentification
{
	[DispId(1610678272)]
	string Name
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
	}

	[DispId(1610678273)]
	string Description
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
	}

}
}
