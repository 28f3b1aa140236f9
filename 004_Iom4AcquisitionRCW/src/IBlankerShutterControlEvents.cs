/*
 * Callback interface that reports the newly selected blanker shutter, with a matching .NET
 * delegate. PreserveSig keeps the void signature without HRESULT translation.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("7A8A17EC-8FDB-48F1-B3F0-FF1A55A7AC4E")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBlankerShutterControlEvents
{
	[PreserveSig]
	void SelectedShutterChanged(
		[In] SystemBlankerShutters shutter);

}

[ComVisible(false)]
public delegate void IBlankerShutterControlEvents_SelectedShutterChangedEventHandler([In] SystemBlankerShutters shutter);
}
