/*
 * Delegate matching OnApplicationChanged on the stream-file events interface, carrying the
 * application object as an IDispatch-backed reference.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void IPatternStreamFileExEvents_OnApplicationChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);
}
