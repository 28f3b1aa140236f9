using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stub implementing ExternalScanSyncEnabled
	/// See SAL Interface Specification for a full definition of this interface
	/// </summary>
	internal class ExternalScanSyncEnabled : ObjectModelControlItemBoolean, IExternalScanSyncEnabled
	{
		#region events

		/// <summary>
		/// Declared for the interface; nothing in this type raises it.
		/// </summary>
		public event EventHandler<EventArgs<bool>> ExternalScanSyncEnabledChanged;

		#endregion

		#region class functions

		/// <summary>
		/// Scan sync state is held only as the base boolean control item value.
		/// </summary>
		public ExternalScanSyncEnabled( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}

		#endregion
	}
}
