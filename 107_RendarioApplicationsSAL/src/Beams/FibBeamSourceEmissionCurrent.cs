using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Emission current of the ion beam source
	/// </summary>
	internal class FibBeamSourceEmissionCurrent : ObjectModelParameterFloat<Current>, IBeamSourceEmissionCurrent
	{
		#region class functions

		/// <summary>
		/// Ion source counterpart sharing the IBeamSourceEmissionCurrent interface with the
		/// electron source type.
		/// </summary>
		public FibBeamSourceEmissionCurrent( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName )
		{
		}

		#endregion
	}
}
