/*
 * Declares the COM callback interface that reports a preview state change as a
 * DoseFractionPreviewState, plus a managed delegate with the same signature for code that handles
 * that notification.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
	
	/// <summary>
	/// The interface IDoseFractionPreviewEvents.
	/// </summary>
	/// <unmanaged>IDoseFractionPreviewEvents</unmanaged>
	[ComImport]
	[Guid("0D375D88-F75C-4755-BE41-8A27CE645D7E")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDoseFractionPreviewEvents
	{
		
		/// <unmanaged>PreviewStateChanged</unmanaged>
		[PreserveSig()]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void PreviewStateChanged(Iom4AcquisitionRCW.DoseFractionPreviewState State);
	}
	
    /// <summary>
    /// Hidden from COM so only the interface above is exposed to it; the parameter list matches
    /// PreviewStateChanged.
    /// </summary>
    [ComVisible(false)]
	public delegate void IDoseFractionPreviewEvents_PreviewStateChangedEventHandler(Iom4AcquisitionRCW.DoseFractionPreviewState State);
}
