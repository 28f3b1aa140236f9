/*
 * Declares a read-only COM interface exposing one BSSPWMState value, which the runtime fetches by
 * calling through the native object's vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("7B9A9FD4-D6D5-4A9B-958D-2A67D3C7A3E2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBSSPWM
	{
		[DispId(1610678272)]
		BSSPWMState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
