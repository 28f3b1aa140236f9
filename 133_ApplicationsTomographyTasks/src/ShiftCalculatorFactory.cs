/*
 * Chooses a shift calculator that matches the holder calibration's acquisition scheme. Each
 * calculator gets one helper built from all tilt angle deviations, flattened across the
 * calibration's deviation lists.
 */
using Applications.Tomography.Datamodel.HolderCalibration;
using System;
using System.Linq;

namespace Applications.Tomography.Tasks
{
    internal class ShiftCalculatorFactory : IShiftCalculatorFactory
    {
        public Util.IShiftCalculator GetShiftCalculator(IHolderCalibration holderCalibration)
        {
            // SelectMany concatenates every entry's Value collection in order; for example,
            // entries holding [a, b] and [c] give [a, b, c].
            var allTiltAngles =
                holderCalibration.ListOfTiltAngleDeviation.SelectMany(x => x.Value).ToList();
            var tiltAngleHelper = new Util.TiltAngleDeviationsHelper(allTiltAngles);

            switch (holderCalibration.HolderCalibrationSettings.AcquisitionSchemeType)
            {
                case AcquisitionSchemeType.StartAtAlpha:
                    return new Util.ShiftCalculatorStartAtAlpha(tiltAngleHelper);

                case AcquisitionSchemeType.Continuous:
                    return new Util.ShiftCalculatorContinuous(tiltAngleHelper);

                case AcquisitionSchemeType.DoseSymmetric:
                    return new Util.ShiftCalculatorDoseSymmetric(tiltAngleHelper);

                default:
                    // Any scheme value other than the three handled cases throws, so a new enum
                    // member needs its own case here.
                    throw new ArgumentOutOfRangeException(nameof(holderCalibration.HolderCalibrationSettings.AcquisitionSchemeType), "Invalid scheme type");
            }
        }
    }
}
