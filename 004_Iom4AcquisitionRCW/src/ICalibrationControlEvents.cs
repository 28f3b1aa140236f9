/*
 * Calibration callback interface with two members: state changes, and progress updates made of an
 * integer plus a BSTR description string.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("AC54F9C1-1EC7-41B0-B263-98835607316B")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICalibrationControlEvents
{
	[PreserveSig]
	void CalibrationStateChanged(
		[In] CalibrationState newState);

	[PreserveSig]
	void ProgressChanged(
		[In] Int32 Progress,
		[In, MarshalAs(UnmanagedType.BStr)] string progressDescription);

}
}
