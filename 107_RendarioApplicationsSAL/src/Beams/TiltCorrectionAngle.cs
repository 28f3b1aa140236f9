/*
 * Angle control item for tilt correction that only sets its start value and range.
 */
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementation
	/// </summary>
	internal class TiltCorrectionAngle : ObjectModelControlItemFloat<Angle>, ITiltCorrectionAngle
	{
		#region class functions

		/// <summary>
		/// Starts at 0 degrees and is limited to -360 through 360 degrees, so it allows a full turn
		/// either way.
		/// </summary>
		public TiltCorrectionAngle( ISessionInformation sessionInfo, string objectName )
			: base( sessionInfo, objectName,
			new Angle( 0.0, AngleUnit.Degree ), new Limits<Angle>( new Angle( -360.0, AngleUnit.Degree ), new Angle( 360.0, AngleUnit.Degree ) ) )
		{
		}

		#endregion
	}
}
