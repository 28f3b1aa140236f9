/*
 * Declares a COM interface with two calls: one resets the base gun factor, and the other returns a
 * BaseGunFactorCalibrateInfo value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("F08C2DE6-6686-498A-B29B-70643761C6E6")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBaseGunFactorCalibration
	{
		/// <summary>
		/// The runtime calls these methods through vtable slots in declaration order, so the two
		/// must keep this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResetBaseGunFactor();

		[MethodImpl(MethodImplOptions.InternalCall)]
		BaseGunFactorCalibrateInfo IsBaseGunFactorCalibrated();
	}
}
