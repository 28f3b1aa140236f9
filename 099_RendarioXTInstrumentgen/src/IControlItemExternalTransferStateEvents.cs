/*
 * Declares managed delegate types for loadlock external-exchange notifications. They cover bool
 * flags, an HRESULT error code, a parameterless finish signal and enLoadlockExternalExchange state
 * values. ComVisible(false) keeps every one of them out of COM type export, so only managed code
 * binds to them.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnControllableChangedEventHandler([In()] bool Value);

	/// <summary>
	/// UnmanagedType.Error marshals the int as an HRESULT, so handlers receive the raw COM status
	/// code and no exception is raised.
	/// </summary>
	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnErrorEventHandler([In()][MarshalAs(UnmanagedType.Error)] int Error);

	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnFinishedEventHandler();

	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnStateAllowedChangedEventHandler([In()] enLoadlockExternalExchange State);

	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnStateDisallowedChangedEventHandler([In()] enLoadlockExternalExchange State);

	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnTargetValueChangedEventHandler([In()] enLoadlockExternalExchange State);

	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents_OnValueChangedEventHandler([In()] enLoadlockExternalExchange State);

	/// <summary>
	/// Synchronization arrives as an int here, not a bool like the other flags in this file.
	/// </summary>
	[ComVisible(false)]
	public delegate void IControlItemExternalTransferStateEvents__OnSynchronizedChangedEventHandler([In()] int Value);
}
