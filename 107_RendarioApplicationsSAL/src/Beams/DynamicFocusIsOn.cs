using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementations of control items.
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class DynamicFocusIsOn : ObjectModelControlItemBoolean, IDynamicFocusIsOn
	{
		#region class functions

		/// <summary>
		/// Dynamic focus enable/disable
		/// </summary>
		/// <param name="sessionInfo"></param>
		/// <param name="objectName"></param>
		public DynamicFocusIsOn(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			// Created once per instance, so Hint never returns null.
			hint = new Hint();
		}

		#endregion

		#region public properties

		/// <summary>
		/// Returns the same hint object for the lifetime of this item.
		/// </summary>
		public IHint Hint
		{
			get { return hint; }
		}

		#endregion

		#region members

		private IHint hint;

		#endregion
	}
}
