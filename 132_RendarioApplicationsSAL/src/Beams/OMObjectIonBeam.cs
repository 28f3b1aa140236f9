/*
 * Queries the expected ion beam current and diameter, and the current for a given BC index,
 * through IIonBeam. Every query treats a negative voltage as a signal to use the beam's HV target
 * value instead. The result is logged where shown and wrapped in Current or Length.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMObjectIonBeam : ObjectModelObject
	{
		/// <summary>
		/// The spot of the expected beam current is always this constant.
		/// </summary>
		private const double apertureCalibrationSpot = 1.0;

		public OMObjectIonBeam(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}


		/// <summary>
		/// The voltage -1 makes the next overload substitute the beam's HV target value.
		/// </summary>
		public Current GetExpectedBeamCurrent(double apertureDiameter)
		{
			return GetExpectedBeamCurrent(apertureDiameter, new Voltage(-1));
		}

		public Current GetExpectedBeamCurrent(double apertureDiameter, Voltage highVoltage)
		{
			var ionBeam = (xTInstrument.IIonBeam)OMObject;
			// Any negative voltage is replaced by the HV target. Zero and positive values pass
			// through unchanged.
			if ((double)highVoltage < 0)
			{
				highVoltage = new Voltage(ionBeam.HV.TargetValue);
			}

			// The spot is always apertureCalibrationSpot, so callers cannot choose it for current
			// queries.
			var result = ionBeam.ExpectedBeamCurrent[(double)highVoltage, apertureCalibrationSpot, apertureDiameter];

			string parameters = $"apertureDiameter={apertureDiameter} and expectedCurrent={result} for Voltage={highVoltage}";
			LogObjectModelMethodCall("get_ExpectedBeamCurrent", parameters);
			return new Current(result);
		}

		public Length GetExpectedBeamDiameter(double voltage, double spot, double apertureDiameter)
		{
			var ionBeam = (xTInstrument.IIonBeam)OMObject;
			// Same negative-voltage rule as the current query, applied to a raw double.
			if (voltage < 0)
			{
				voltage = ionBeam.HV.TargetValue;
			}

			var diameter = ionBeam.ExpectedBeamDiameter[voltage, spot, apertureDiameter];

			var parameters = $"apertureDiameter={apertureDiameter} and expectedCurrent={diameter} for Voltage={voltage}";
			LogObjectModelMethodCall("get_ExpectedBeamDiameter", parameters);
			return new Length(diameter);
		}

		/// <summary>
		/// Gets the expected beam current for a specified BC index.
		/// </summary>
		/// <returns>The expected beam current.</returns>
		public Current GetExpectedBeamCurrentForBCIndex(Voltage highVoltage, int index)
		{
			var ionBeam = (xTInstrument.IIonBeam)OMObject;

			// Same negative-voltage rule. This query is not logged.
			if ((double)highVoltage < 0)
			{
				highVoltage = new Voltage(ionBeam.HV.TargetValue);
			}

			return new Current(ionBeam.ExpectedBeamCurrentForBCIndex(highVoltage.Value, index));
		}
	}
}
