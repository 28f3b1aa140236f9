/*
 * Chooses which system blanker shutter is used. The SupportsSystemShutter indexer tests a shutter
 * before SelectShutter is called, SelectedShutter reads the current choice, and two read-only
 * flags report idle-state control and immediate-change support. Members occupy vtable slots in
 * declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("02964501-101F-4B30-AF7D-0FCEDCB5BA97")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBlankerShutterControl
{
	/// <summary>
	/// IndexerName exposes this as get_SupportsSystemShutter.
	/// </summary>
	[IndexerName("SupportsSystemShutter")]
	[DispId(1610678272)]
	bool this [[In] SystemBlankerShutters shutter]
	{
		get;
	}
	void SelectShutter(
		[In] SystemBlankerShutters shutter);

	[DispId(1610678274)]
	SystemBlankerShutters SelectedShutter
	{
		get;
	}

	[DispId(1610678275)]
	bool ControlsIdleState
	{
		get;
	}

	[DispId(1610678276)]
	bool SupportsImmediateChange
	{
		get;
	}
}
}
