using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IDoseFractionPreview.
	/// </summary>
	/// <unmanaged>IDoseFractionPreview</unmanaged>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3838FD2F-0F5E-4AE1-A371-F9C1281A1BB5")]
	public interface IDoseFractionPreview
	{
		
		/// <unmanaged>get_PreviewState</unmanaged>
		/// <unmanaged-short>PreviewState</unmanaged-short>
		[DispId(1610678272)]
		Iom4AcquisitionRCW.DoseFractionPreviewState PreviewState {[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;}
		
		/// <unmanaged>CreatePreviewSettings</unmanaged>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		object CreatePreviewSettings([In] ref Guid iid);
		
		/// <unmanaged>ViewSingle</unmanaged>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ViewSingle([In] [MarshalAs(UnmanagedType.IUnknown)] object settings, [In] int fractionNo);
	}
}
