/*
 * Runs a calibration the same way as acquisition control, with State, Start, Stop and Abort. It
 * adds ExpectedTime, which returns a double.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("5D3AA377-F571-4E9F-961F-7ED87963336E")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICalibrationControl
{
	[DispId(1610678272)]
	CalibrationState State
	{
		get;
	}
	[return: MarshalAs(UnmanagedType.IUnknown)]
	object Start();
	void Stop();
	void Abort();
	double ExpectedTime();
}
}
