/*
 * Checks that a spectrum read 0.03 keV high is mapped back onto element reference spectra, and
 * that the fitted Mg and K K peaks then land at their reference energies with their original
 * width. Synthetic spectra are built from Gaussian peaks. An energy map is computed from the
 * references and used to resample the measured spectrum, and the result is passed to the peak
 * finder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nano.Math.Gaussian;
using Nano.Math.SpectrumAlignment;
using Rendario.Applications.NanoMineral.BasicTypes;
using Xunit;

namespace Nano.Math.Tests
{
    public class SpectrumAlignmentTests
    {
        /// <summary>
        /// 1024 channels at 0.01 keV span 0 to 10.23 keV, which holds both peaks.
        /// </summary>
        private const double KeVPerChannel = 0.01;
        private const double MnFwhmKeV = 0.13;
        private const double PeakSigmaKeV = 0.05;
        /// <summary>
        /// These are the atomic numbers of the two elements; their K alpha energies in keV follow
        /// on the next line.
        /// </summary>
        private const int Magnesium = 12, Potassium = 19;
        private const double MgKa = 1.254, KKa = 3.313;

        /// <summary>
        /// A spectrum with Gaussian peaks of 100000 counts over a flat background of 10 counts.
        /// </summary>
        private static EmsSpectrum MakeSpectrum(params double[] peaksKeV)
        {
            var counts = new long[1024];
            for (var c = 0; c < counts.Length; c++)
            {
                var energy = c * KeVPerChannel;
                // Each peak is a Gaussian density scaled by 1e5 times the channel width, so it
                // adds about 1e5 counts in all. Its top channel holds about 1000 / 0.1253 ≈ 7979
                // counts above the background of 10.
                var value = 10.0 + peaksKeV.Sum(mu => 1e5 * KeVPerChannel * System.Math.Exp(-System.Math.Pow(energy - mu, 2) / (2 * PeakSigmaKeV * PeakSigmaKeV)) / (PeakSigmaKeV * System.Math.Sqrt(2 * System.Math.PI)));
                counts[c] = (long)System.Math.Round(value);
            }

            return new EmsSpectrum(counts, 0, KeVPerChannel, 20.0, 10.0, 10.0, 0.0, "test", MnFwhmKeV, 0.0);
        }

        [Fact]
        public void ShiftedSpectrumIsAlignedToTheElementReferencesAndItsPeakFitted()
        {
            var references = new Dictionary<int, EmsSpectrum>
            {
                { Magnesium, MakeSpectrum(MgKa) },
                { Potassium, MakeSpectrum(KKa) }
            };
            // The measured spectrum reads 3 channels (0.03 keV) high.
            var measured = MakeSpectrum(MgKa + 0.03, KKa + 0.03);

            var map = SpectrumAlignmentFactory.ComputeSpectrumEnergyAlignment(references, (ISpectrum)measured, new[] { Magnesium, Potassium },
                SpectrumAlignmentFactory.SpectrumChannelMapOrdering.MineralToElements);
            var aligned = map.ResampleSpectrum((ISpectrum)measured);

            var magnesium = SpectrumPeakFinderFactory.FindElementPeak(aligned, Magnesium, Nano.Utils.Common.QSUtils.QSElement.XrayEnergy.ElementLine.k);
            var potassium = SpectrumPeakFinderFactory.FindElementPeak(aligned, Potassium, Nano.Utils.Common.QSUtils.QSElement.XrayEnergy.ElementLine.k);

            // Each peak must fall within 0.005 keV of its reference, which is less than the 0.03
            // keV shift.
            Assert.Equal(MgKa, magnesium.Mu, 2);
            Assert.Equal(KKa, potassium.Mu, 2);
            Assert.Equal(PeakSigmaKeV, magnesium.Sigma, 2);
            // The FWHM of a Gaussian is 2.3548 sigma, which here is about 0.118 keV.
            Assert.Equal(2.3548 * PeakSigmaKeV, GaussianFit.GetFwHm(potassium.Sigma), 2);
        }
    }
}
