/*
 * Exercises the numeric rules of the mineral library through their public entry points: Gaussian
 * peak fitting on noise-free synthetic curves, the BSE calibration curve built from
 * measured-to-standard mappings, the validation of standard sets, the theoretical BSE curve that
 * ranks materials, and the conversion of a raw spectrum into the fixed-length form used for
 * classification. Each test builds its own input and shares no state with the others.
 */
using System;
using System.Linq;
using Nano.Math.Gaussian;
using Nano.MathLib;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models.BseCalibration;
using Xunit;

namespace Nano.Math.Tests
{
    public class CalibrationAndSpectrumRulesTests
    {
        [Fact]
        public void GaussianWithoutBackgroundIsFittedToItsAreaCentreAndWidth()
        {
            // Samples are the 41 integers 0..40. A peak at 20.3 with width 3 spans about 11 to 29
            // within three widths, so the range cuts none of it off.
            var x = Enumerable.Range(0, 41).Select(i => (double)i).ToArray();
            var y = x.Select(v => new GaussianParameters(500, 20.3, 3.0, 0).Value(v)).ToArray();

            Assert.True(GaussianFit.FitGaussianToPeak(y, x, out var fit));

            // The fit must recover the generating values from noise-free data: centre and width to
            // three decimals, the first constructor value, 500, as A to one decimal, and an R2
            // above 0.999.
            Assert.Equal(20.3, fit.Mu, 3);
            Assert.Equal(3.0, fit.Sigma, 3);
            Assert.Equal(500, fit.A, 1);
            Assert.True(fit.R2 > 0.999);
        }

        [Fact]
        public void GaussianFitOfTwoPeaksReturnsNoWorseThanItsStartingEstimate()
        {
            var x = Enumerable.Range(0, 41).Select(i => (double)i).ToArray();
            var y = x.Select(v => new GaussianParameters(500, 15, 2.0, 0).Value(v) + new GaussianParameters(300, 25, 2.0, 0).Value(v)).ToArray();
            // The comparison estimate comes from moments: total counts as area, the count-weighted
            // mean as centre and the weighted standard deviation as width. With 500 at 15 and 300
            // at 25, the mean is about (500·15 + 300·25) / 800 = 18.75, between the peaks.
            var mu = x.Zip(y, (a, b) => a * b).Sum() / y.Sum();
            var start = new GaussianParameters(y.Sum(), mu, System.Math.Sqrt(x.Zip(y, (a, b) => b * (a - mu) * (a - mu)).Sum() / y.Sum()), 0);
            // The residual is a sum of absolute differences. The single-peak fit of a two-peak
            // curve only has to do no worse than the moment estimate, with 1e-6 allowed for
            // rounding.
            Func<GaussianParameters, double> residual = p => x.Select((v, i) => System.Math.Abs(y[i] - p.Value(v))).Sum();

            Assert.True(GaussianFit.FitGaussianToPeak(y, x, out var fit));

            Assert.True(residual(fit) <= residual(start) + 1e-6);
        }

        [Fact]
        public void BseCalibrationMapsMeasuredLevelsOntoTheStandardsAndClampsOvershoot()
        {
            // The first value of each mapping is the measured level and the second is what it
            // should read as, both in percent, as the assertions below show.
            var curve = BseCalibrationCurveFactory.ComputeCalibrationCurve(new IBseCalibrationEntry[]
            {
                new BseCalibrationMapping(20, 10),
                new BseCalibrationMapping(80, 90)
            });

            // Worked numbers: DoubleTo8Bit(20) is 51, and DoubleTo8Bit(10) is 25.5, which
            // Math.Round turns into 26 by rounding halves to even. So a measured 51 must read back
            // as 26.
            Assert.Equal(DoubleTo8Bit(10), curve.GetCalibratedBse8Bit(DoubleTo8Bit(20)));
            // The line through (20, 10) and (80, 90) has slope 4/3. It would give about -16.7% at
            // 0% and 116.7% at 100%, and the curve is expected to hold those ends at 0 and 255.
            Assert.Equal(0, curve.GetCalibratedBse8Bit(0));
            Assert.Equal(255, curve.GetCalibratedBse8Bit(255));
            // A negative measured level is refused when the curve is built, not when it is
            // queried.
            Assert.Throws<ArgumentOutOfRangeException>(() => BseCalibrationCurveFactory.ComputeCalibrationCurve(new IBseCalibrationEntry[]
            {
                new BseCalibrationMapping(-1, 10),
                new BseCalibrationMapping(80, 90)
            }));
        }

        private static byte DoubleTo8Bit(double percent) => (byte)System.Math.Round(percent * 255 / 100);

        [Fact]
        public void SwappedOrClampedStandardsAreReported()
        {
            var dark = new BseCalibrationStandard("dark", 20);
            var mid = new BseCalibrationStandard("mid", 50);
            var bright = new BseCalibrationStandard("bright", 80);

            // Entries may arrive in any order. Sorted by standard (20, 50, 80), the measured
            // levels 25, 40, 70 rise with them, which counts as Success.
            Assert.Equal(BseCalibrationCurveFactory.BseCalibrationValidationChecks.Success, BseCalibrationCurveFactory.ValidateIfUserDefinitelyMeasuredIncorrectStandard(
                new[] { new BseCalibrationEntry(bright, 70), new BseCalibrationEntry(dark, 25), new BseCalibrationEntry(mid, 40) }));
            // Mid measures 60 but bright only 55, so a brighter standard reads darker than a
            // dimmer one.
            Assert.Equal(BseCalibrationCurveFactory.BseCalibrationValidationChecks.MislabelledStandard, BseCalibrationCurveFactory.ValidateIfUserDefinitelyMeasuredIncorrectStandard(
                new[] { new BseCalibrationEntry(dark, 25), new BseCalibrationEntry(mid, 60), new BseCalibrationEntry(bright, 55) }));
            // A standard measured at 100, the top of the scale, is reported as clamped to white
            // rather than as an ordering problem.
            Assert.Equal(BseCalibrationCurveFactory.BseCalibrationValidationChecks.StandardClampedToWhite, BseCalibrationCurveFactory.ValidateIfUserDefinitelyMeasuredIncorrectStandard(
                new[] { new BseCalibrationEntry(dark, 25), new BseCalibrationEntry(bright, 100) }));
        }

        [Fact]
        public void HeavierMaterialsAreExpectedBrighterOnTheTheoreticalBseCurve()
        {
            // SiO2 must read back its own measured 0.2. PbS, which was not measured, must come out
            // above the Fe2O3 value.
            var curve = TheoreticalBseCurveFactory.ComputeTheoreticalBseCurve(new[]
            {
                new MeasuredMaterial("SiO2", 0.2),
                new MeasuredMaterial("Fe2O3", 0.5)
            });

            Assert.Equal(0.2, curve.GetExpectedBseValueForMaterial("SiO2"), 6);
            Assert.True(curve.GetExpectedBseValueForMaterial("PbS") > 0.5);
            Assert.True(curve.GetExpectedBseValueForMaterial("CaCO3") < curve.GetExpectedBseValueForMaterial("Ca5(PO4)3F"));
        }

        [Fact]
        public void SpectraAreDownSampledToTwentyEvChannelsAfterTheZeroPeakAndPadded()
        {
            var counts = Enumerable.Range(0, 1002).Select(i => (long)i).ToArray();
            var source = new Spectrum(counts, 15, 0.01, 0.13, 2, 1, 1, -0.02);

            var forClassification = new SpectrumForClassification(source);

            Assert.Equal(1024, forClassification.Points.Length);
            // Counts equal their index, so Point 0 being 2 + 3 shows that the first two channels
            // are skipped and pairs are summed from there. The 1000 remaining channels give 500
            // points, the last (499) is 1000 + 1001, and points 500 to 1023 are zero padding.
            Assert.Equal(2 + 3, forClassification.Points[0]);
            Assert.Equal(1000 + 1001, forClassification.Points[499]);
            Assert.Equal(0, forClassification.Points[500]);
            // Changing the third constructor value from 0.01 to 0.015, and the fifth and last
            // values to 0, is refused with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new SpectrumForClassification(new Spectrum(counts, 15, 0.015, 0.13, 0, 1, 1, 0)));
        }
    }
}
