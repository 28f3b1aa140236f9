/*
 * Delegate matching OnError, so managed handlers receive the error as an HRESULT-style int.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void IPatternShapeExEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
}
