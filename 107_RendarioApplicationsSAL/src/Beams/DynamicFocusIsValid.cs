using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementations of control items.
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class DynamicFocusIsValid : ObjectModelControlItemBoolean, IDynamicFocusIsValid
	{
		#region class functions

		/// <summary>
		/// Indicates whether current beam settings are currently dynamic focus friendly
		/// </summary>
		/// <param name="sessionInfo"></param>
		/// <param name="objectName"></param>
		public DynamicFocusIsValid(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			// Created once in the constructor, so Hint is never null.
			hint = new Hint();
		}

		#endregion

		#region public properties

		/// <summary>
		/// Same instance on every read; callers may hold on to it.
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
