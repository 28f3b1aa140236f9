using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	/// <summary>
	/// The interface IDoseFractionPreviewTracker.
	/// </summary>
	/// <unmanaged>IDoseFractionPreviewTracker</unmanaged>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("C4498587-10A8-48A2-B8B7-87CD1DAF6AEF")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDoseFractionPreviewTracker
	{
		
		/// <unmanaged>WaitForPreview</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void WaitForPreview();
	}
}
