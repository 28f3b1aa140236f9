/*
 * Declares a creatable COM class with no managed method bodies, so the runtime forwards each call
 * to the COM object registered under this class GUID.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen.Pipeline
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("7AFED231-4F0D-4642-9559-B45737794195")]
	[ClassInterface(ClassInterfaceType.None)]
	public class EdxToEelsSpectrumFilterClass : IEdxToEelsSpectrumFilter, EdxToEelsSpectrumFilter
	{
		/// <summary>
		/// DispIds 5 and 6 match the interface's declarations, so late-bound callers reach the same
		/// members as vtable callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void CreateTransport([In][MarshalAs(UnmanagedType.BStr)] string TransportName, [In] int aBufferSize, [In] int aSlotMajorVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void DestroyTransport();
	}
}
