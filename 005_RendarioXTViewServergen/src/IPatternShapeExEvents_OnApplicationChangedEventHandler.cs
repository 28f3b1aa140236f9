/*
 * Delegate matching OnApplicationChanged, so managed handlers can receive the new application
 * object as an IDispatch-backed reference.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComVisible(false)]
	public delegate void IPatternShapeExEvents_OnApplicationChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pApplication);
}
