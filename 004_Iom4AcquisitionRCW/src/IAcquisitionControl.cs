/*
 * COM vtable interface for running an acquisition: read State, call Start, then Stop or Abort.
 * Start hands back a bare IUnknown that the caller casts to the interface it needs.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("E819A9AE-9377-492B-AECB-61958B3C1C14")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAcquisitionControl
{
	[DispId(1610678272)]
	AcquisitionState State
	{
		get;
	}
	[return: MarshalAs(UnmanagedType.IUnknown)]
	object Start();
	void Stop();
	void Abort();
}
}
