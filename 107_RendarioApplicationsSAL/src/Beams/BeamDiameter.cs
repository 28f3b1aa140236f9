using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// A parameter that specifies the beam diameter.
	/// </summary>
	internal class BeamDiameter : ObjectModelParameterFloat<Length>, IBeamDiameter
	{
		#region class functions

		/// <summary>
		/// Beam diameter as a length parameter, with no initial value or limits given here.
		/// </summary>
		public BeamDiameter(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{ 
		}

		#endregion		
	}
}
