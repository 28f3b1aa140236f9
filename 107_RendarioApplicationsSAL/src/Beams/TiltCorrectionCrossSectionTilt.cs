using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Angle beam is tilted off axis on an orthogonal plane by the tilt angle.
	/// </summary>
	internal class TiltCorrectionCrossSectionTilt : ObjectModelParameterFloat<Angle>, ITiltCorrectionCrossSectionTilt
	{
		#region class functions

		/// <summary>
		/// Angle parameter with base default limits; nothing here relates it to the pre-tilt angle.
		/// </summary>
		public TiltCorrectionCrossSectionTilt(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion
	}
}
