/*
 * COM vtable interface with one WaitForCompleted method. A failing HRESULT from it is thrown as an
 * exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("76A79ED9-E93C-498A-A92B-66DD09429CC7")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICalibrationControlTracker
{
	void WaitForCompleted();
}
}
