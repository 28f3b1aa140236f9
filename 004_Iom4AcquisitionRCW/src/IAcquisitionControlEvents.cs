/*
 * Callback interface that reports acquisition state changes, with a matching .NET delegate.
 * PreserveSig keeps the declared signature without the HRESULT-to-exception mapping.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("E62BCBB5-70A2-4EE0-8E1A-10CEEEB42AC1")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAcquisitionControlEvents
{
	[PreserveSig]
	void AcquisitionStateChanged(
		[In] AcquisitionState newState);

}

/// <summary>
/// ComVisible(false) keeps this delegate out of any COM export.
/// </summary>
[ComVisible(false)]
public delegate void IAcquisitionControlEvents_AcquisitionStateChangedEventHandler([In] AcquisitionState newState);
}
