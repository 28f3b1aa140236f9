using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Current in the new connector of an emitting electron tip
	/// </summary>
	internal class BeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
	{
		#region class functions

		/// <summary>
		/// Emission current in amperes for the electron tip, holding whatever value the base
		/// parameter stores.
		/// </summary>
		public BeamSourceEmissionCurrent( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}

		#endregion
	}
}
