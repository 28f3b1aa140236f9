/*
 * Declares an IUnknown-based COM interface, called only through its vtable and not through
 * IDispatch, that yields a shift result for a given frame.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.Imaging.gen.RIA;

namespace Rendario.Imaging.gen.Pipeline
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[Guid("1C3FFE95-BEEB-4C25-8B24-B0B3E806CF93")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShiftMeasureFilterInternal
	{
		/// <summary>
		/// The returned COM interface pointer is wrapped as a managed IShiftResult for the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IShiftResult GetShiftResult([In] int frameNumber);
	}
}
