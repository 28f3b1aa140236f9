using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stub implementing IPlasmaGas
	/// For full interface definitionnsee i2s definition
	/// </summary>
	internal class PlasmaGas : ObjectModelControlItemStringState, IPlasmaGas
	{
		#region class functions

		/// <summary>
		/// String-state control item; its allowed states come from the base class.
		/// </summary>
		public PlasmaGas(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion

		#region public methods

		/// <summary>
		/// Always available, whatever state the base class would report.
		/// </summary>
		public override bool IsAvailable
		{
			get { return true; }
		}

		#endregion
	}
}
