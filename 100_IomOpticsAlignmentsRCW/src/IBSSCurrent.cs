/*
 * Declares a COM interface, bound by its Guid, through which managed code reads one double,
 * OutputCurrent, from a native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[ComImport]
	[Guid("F03D16AE-5BE1-41BC-AEAB-74BC2670F0E0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IBSSCurrent
	{
		[DispId(1610678272)]
		double OutputCurrent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
