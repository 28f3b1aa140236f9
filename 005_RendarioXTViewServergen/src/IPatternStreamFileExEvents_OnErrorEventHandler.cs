/*
 * Delegate matching the stream-file OnError event, with the error as an HRESULT-style int.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void IPatternStreamFileExEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.Error)] int Error);
}
