/*
 * Queries the ion beam object-model object for the beam current or beam diameter expected for a
 * given aperture and high voltage. Each method casts the base class's OMObject to IIonBeam, and a
 * negative voltage stands for the beam's present HV target value.
 */
namespace Rendario.Applications.SAL.Beams
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Quantities;
    using Rendario.XT.Instrument.gen;

    /// <summary>The om object ion beam.</summary>
    internal class OMObjectIonBeam : ObjectModelObject
    {
        /// <summary>
        /// 1um spot is used for aperture calibration
        /// </summary>
        private const double apertureCalibrationSpot = 1.0;

        /// <summary>Initializes a new instance of the <see cref="OMObjectIonBeam"/> class.</summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public OMObjectIonBeam(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public Current GetExpectedBeamCurrent(double apertureDiameter)
        {
            // A voltage of -1 selects the fallback below, so the beam's HV target value is used.
            return GetExpectedBeamCurrent(apertureDiameter, new Voltage(-1));
        }

        public Current GetExpectedBeamCurrent(double apertureDiameter, Voltage highVoltage)
        {
            var beam = (IIonBeam)this.OMObject;

            // Only negative voltages are replaced; zero is passed through as it is.
            if ((double)(Quantity)highVoltage < 0)
            {
                highVoltage = new Voltage(beam.HV.TargetValue);
            }

            // The spot argument is always apertureCalibrationSpot (1.0), so callers choose only
            // the voltage and the aperture.
            var expectedCurrent = beam.get_ExpectedBeamCurrent((double)(Quantity)highVoltage, apertureCalibrationSpot, apertureDiameter);

            var msg = string.Format("apertureDiameter={0} and expectedCurrent={1} for Voltage={2}",
                apertureDiameter,
                expectedCurrent,
                highVoltage);

            // Logging happens after the object model returns, so a failed query leaves no log
            // entry.
            this.LogObjectModelMethodCall("get_ExpectedBeamCurrent", msg);

            return new Current(expectedCurrent);
        }

        /// <summary>
        /// The diameter is computed for the caller's spot.
        /// </summary>
        public Length GetExpectedBeamDiameter(double voltage, double spot, double apertureDiameter)
        {
            var beam = (IIonBeam)this.OMObject;

            if (voltage < 0)
            {
                // Same negative-voltage rule as for the current, applied here to a plain double.
                voltage = beam.HV.TargetValue;
            }

            // Unlike the current queries, the spot here comes from the caller.
            var beamDiameter = beam.get_ExpectedBeamDiameter(voltage, spot, apertureDiameter);
            var msg = string.Format("apertureDiameter={0} and expectedCurrent={1} for Voltage={2}",
                apertureDiameter,
                beamDiameter,
                voltage);

            this.LogObjectModelMethodCall("get_ExpectedBeamDiameter", msg);
            return new Length(beamDiameter);
        }

        public Current GetExpectedBeamCurrentForBCIndex(Voltage highVoltage, int index)
        {
            var beam = (IIonBeam)this.OMObject;

            if ((double)(Quantity)highVoltage < 0)
            {
                highVoltage = new Voltage(beam.HV.TargetValue);
            }

            // This query writes no log entry, unlike the other two.
            return new Current(beam.get_ExpectedBeamCurrentForBCIndex(highVoltage.Value, index));
        }
    }
}
