/*
 * Declares a dual COM interface that can be called through its vtable or through IDispatch, and
 * the coclass above implements it.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("CE48089E-F97D-4708-BB89-200ADA47CD8A")]
	public interface IEdxToEelsSpectrumFilter
	{
		/// <summary>
		/// The transport name crosses as a BSTR, and both integers are passed by value as input
		/// only.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void CreateTransport([In][MarshalAs(UnmanagedType.BStr)] string TransportName, [In] int aBufferSize, [In] int aSlotMajorVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void DestroyTransport();
	}
}
