using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Specifies the amount of time this tip has been in commissioned state for the last recond.
	/// </summary>
	internal class OperatingTimeSinceLastHeat : ObjectModelParameterFloat<Time>, IOperatingTimeSinceLastHeat
	{
		#region class functions

		/// <summary>
		/// Float time parameter whose value is whatever the base class holds or is given.
		/// </summary>
		public OperatingTimeSinceLastHeat(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{ }

		#endregion
	}
}
