using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Indicates when tilt manual mode is used (instead of automatic tilt correction)
	/// </summary>
	internal class TiltCorrectionManualMode : ObjectModelParameterBoolean, ITiltCorrectionManualMode
	{
		#region class functions


		/// <summary>
		/// Boolean parameter set externally, for example by TiltCorrectionIsOn when correction is
		/// enabled.
		/// </summary>
		public TiltCorrectionManualMode(
			ISessionInformation sessionInfo,
			string objectName)
			: base(sessionInfo, objectName)
		{ 
		}


		# endregion
	}
}
