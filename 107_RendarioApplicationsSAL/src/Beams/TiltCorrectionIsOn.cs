using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
	/// <summary>
	/// Stubbed implementations of control items.
	/// See i2S interface control specification for a full definition of these classes
	/// </summary>
	internal class TiltCorrectionIsOn : ObjectModelControlItemBoolean, ITiltCorrectionIsOn
	{
		#region class functions

		/// <summary>
		/// The manual mode parameter must be non-null; it is only used when tilt correction is
		/// switched on.
		/// </summary>
		public TiltCorrectionIsOn( ISessionInformation sessionInfo, string objectName, ITiltCorrectionManualMode tiltCorrectionManualMode )
			: base( sessionInfo, objectName )
		{
			this.tiltCorrectionManualMode = tiltCorrectionManualMode;
		}
		#endregion

		#region public properties

		public override bool TargetValue
		{
			get { return base.TargetValue; }

			set
			{
				// Store the target first, then propagate it, so this item reflects the new value
				// even if the cast fails.
				base.TargetValue = value;
				// Only true is pushed; turning correction off leaves manual mode as it was.
				if (value)
				((IWritableActualValue<bool>)this.tiltCorrectionManualMode).ActualValue = value;
			}
		}
		#endregion

		#region members

		private ITiltCorrectionManualMode tiltCorrectionManualMode;

		#endregion
	}
}
