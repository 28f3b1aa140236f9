/*
 * Callback interface that reports when automatic temperature control switches on or off, with a
 * matching .NET delegate. ComVisible(false) keeps the delegate out of COM export.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("E3F0E8FE-4572-4463-9AF8-A795E5B89769")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAutoTemperatureControlEvents
{
	[PreserveSig]
	void AutoTemperatureControlStateChanged(
		[In] bool autoTemperatureCtrlOn);

}

[ComVisible(false)]
public delegate void IAutoTemperatureControlEvents_AutoTemperatureControlStateChangedEventHandler([In] bool autoTemperatureCtrlOn);
}
