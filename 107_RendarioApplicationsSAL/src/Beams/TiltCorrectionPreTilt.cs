using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Angle used in the calculation of tilt measured about the Y ordinate
	/// </summary>
	internal class TiltCorrectionPreTilt : ObjectModelParameterFloat<Angle>, ITiltCorrectionPreTilt
	{
		#region class functions

		/// <summary>
		/// Angle parameter with base default limits and no initial value given here.
		/// </summary>
		public TiltCorrectionPreTilt(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{
		}

		#endregion
	}
}
