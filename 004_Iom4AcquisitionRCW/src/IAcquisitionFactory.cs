/*
 * Creates acquisition modes by interface ID. The SupportsAcquisitionMode indexer lets callers
 * check a mode's IID first, and CreateAcquisitionMode returns a bare IUnknown to cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[ComImport]
[Guid("D2A37070-2203-424D-A954-790F37C36E5D")]
[TypeLibType((short)(TypeLibTypeFlags.FOleAutomation))]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAcquisitionFactory
{
	/// <summary>
	/// IndexerName makes the accessor get_SupportsAcquisitionMode rather than get_Item.
	/// </summary>
	[IndexerName("SupportsAcquisitionMode")]
	[DispId(1610678272)]
	bool this [
		[In] in Guid iid]
	{
		get;
	}
	[return: MarshalAs(UnmanagedType.IUnknown)]
	object CreateAcquisitionMode(
		[In] ref Guid iid);
}
}
