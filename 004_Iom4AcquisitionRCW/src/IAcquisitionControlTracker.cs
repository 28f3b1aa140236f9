/*
 * COM vtable interface with a single WaitForCompleted method. A failing HRESULT from it surfaces
 * as an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("51A1011D-BAB5-411D-A258-2477F209DD5C")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAcquisitionControlTracker
{
	void WaitForCompleted();
}
}
