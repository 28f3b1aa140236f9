/*
 * Wraps a COM class so managed code can create it and call Enable and Disable on it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsRCW
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("IomOpticsRCW.IExternalPrecessionEvents\u0000\u0000")]
	[Guid("0D65FF91-8A1A-4F3A-9838-D19CACC24D3D")]
	public class CoExternalPrecessionClass : IExternalPrecession, CoExternalPrecession, IExternalPrecessionEvents_Event
	{
		/// <summary>
		/// The runtime forwards these extern calls to the underlying COM object's methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Enable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disable();
	}
}
