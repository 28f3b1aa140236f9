/*
 * Queries the expected electron beam current and diameter from the electron beam object-model
 * node. The node can expose one of three interface variants. Each query probes them in a fixed
 * order and calls the first that matches. The call and its arguments are logged, and the raw
 * double is wrapped in Current or Length.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMObjectElectronBeam : ObjectModelObject
	{
		/// <summary>
		/// Fixed values used by the one-argument overload: a high voltage of 30000.0 and a spot of
		/// 1.0.
		/// </summary>
		private const double apertureCalibrationHighVoltage = 30000.0;
		private const double apertureCalibrationSpot = 1.0;

		internal OMObjectElectronBeam(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{
		}

		/// <summary>
		/// Only the aperture varies here, so results from this overload are always for the fixed
		/// calibration high voltage and spot.
		/// </summary>
		internal Current GetExpectedBeamCurrent(double apertureDiameter)
		{
			return GetExpectedBeamCurrent(apertureCalibrationHighVoltage, apertureCalibrationSpot, apertureDiameter);
		}

		internal Current GetExpectedBeamCurrent(double highVoltage, double spot, double apertureDiameter)
		{
			double result;
			// The `as` casts give null for interfaces the node does not implement. IElectronBeam
			// wins if several match, then IFEGElectronBeam, then ITungstenElectronBeam.
			var ebOMObject = OMObject as Rendario.XT.Instrument.gen.IElectronBeam;
			var ebOMObject40 = OMObject as IFEGElectronBeam;
			var ebOMObjectTungsten = OMObject as ITungstenElectronBeam;
			if (ebOMObject != null)
			{
				result = ebOMObject.get_ExpectedBeamCurrent(highVoltage, spot, apertureDiameter);
			}
			else if (ebOMObject40 != null)
			{
				result = ebOMObject40.get_ExpectedBeamCurrent(highVoltage, spot, apertureDiameter);
			}
			else if (ebOMObjectTungsten != null)
			{
				result = ebOMObjectTungsten.get_ExpectedBeamCurrent(highVoltage, spot, apertureDiameter);
			}
			else
			{
				throw new SALBeamsException(
					"GetExpectedBeamCurrent failed, unable to retrieve required interface. Tried following interfaces 'IElectronBeam', IFEGElectronBeam' & 'ITungstenElectronBeam'");
			}

			// Logging happens only after a successful call, so a missing interface or a failing
			// call throws without a log entry.
			var parameters = $"highVoltage={highVoltage.ToString()}, spot={spot.ToString()}, apertureDiameter={apertureDiameter.ToString()}";
			LogObjectModelMethodCall("get_ExpectedBeamCurrent", parameters);

			return new Current(result);
		}

		internal Length GetExpectedBeamDiameter(Voltage voltage, double spot, Length apertureDiameter)
		{
			double result;
			var ebOMObject = OMObject as Rendario.XT.Instrument.gen.IElectronBeam;
			var ebOMObject40 = OMObject as IFEGElectronBeam;
			var ebOMObjectTungsten = OMObject as ITungstenElectronBeam;
			if (ebOMObject != null)
			{
				// Voltage and Length are passed as their raw double values.
				result = ebOMObject.get_ExpectedBeamDiameter((double)voltage, spot, (double)apertureDiameter);
			}
			else if (ebOMObject40 != null)
			{
				result = ebOMObject40.get_ExpectedBeamDiameter((double)voltage, spot, (double)apertureDiameter);
			}
			else if (ebOMObjectTungsten != null)
			{
				result = ebOMObjectTungsten.get_ExpectedBeamDiameter((double)voltage, spot, (double)apertureDiameter);
			}
			else
			{
				throw new SALBeamsException(
					"GetExpectedBeamDiameter failed, unable to retrieve required interface. Tried following interfaces 'IElectronBeam', IFEGElectronBeam' & 'ITungstenElectronBeam'");
			}

			var parameters = $"highVoltage={voltage.ToString()}, spot={spot.ToString()}, apertureDiameter={apertureDiameter.ToString()}";
			LogObjectModelMethodCall("get_ExpectedBeamCurrent", parameters);

			return new Length(result);
		}
	}
}
