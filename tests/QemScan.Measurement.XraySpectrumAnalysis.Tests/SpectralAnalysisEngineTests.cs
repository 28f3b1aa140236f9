/*
 * Builds synthetic spectra as sums of Gaussian peaks and checks four things: that
 * SpectralAnalysisEngine splits a mixed spectrum into shares of per-element reference spectra,
 * that it drops disabled or minor elements, that it keeps its references across a slightly
 * different configuration and refuses use after disposal, and that ZafMethodFactory maps stored
 * integer codes to method enums. Every engine test first calls SetReferencesForConfiguration and
 * only then analyses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QemScan.Measurement.XraySpectrumAnalysis;
using QemScan.Measurement.XraySpectrumAnalysis.ZafMethod;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Xunit;

namespace QemScan.Measurement.XraySpectrumAnalysis.Tests
{
    public class SpectralAnalysisEngineTests
    {
        /// <summary>
        /// Atomic numbers, used both as reference keys and as keys of the resulting concentrations.
        /// </summary>
        private const int Silicon = 14, Iron = 26;
        private static readonly SystemConfiguration Sem = new SystemConfiguration("SEM", "EDS", 20);

        /// <summary>
        /// A 1024-channel spectrum at 20 eV with Gaussian peaks of the given counts.
        /// </summary>
        private static long[] Peaks(params (double KeV, double Counts)[] peaks)
            => Enumerable.Range(0, 1024).Select(c => (long)Math.Round(peaks.Sum(p => p.Counts * 0.02 * Math.Exp(-Math.Pow(c * 0.02 - p.KeV, 2) / (2 * 0.06 * 0.06)) / (0.06 * Math.Sqrt(2 * Math.PI))))).ToArray();

        /// <summary>
        /// The 0.02 here equals the channel step in Peaks, where channel c sits at c × 0.02 keV and
        /// each peak is a normal curve with 0.06 keV standard deviation times that step, so its
        /// channels add up to about Counts; a 10000-count peak at 1.740 keV tops out near 1330
        /// counts in channel 87.
        /// </summary>
        private static LongSpectrum Spectrum(long[] points) => new LongSpectrum(20, 0.02, points, 0, 0.13);

        /// <summary>
        /// Both references carry 10000 counts in total (Iron's split 2000 + 8000), so a mix of them
        /// reads directly as percentages.
        /// </summary>
        private static Dictionary<int, ISpectrumForClassification<long>> References() => new Dictionary<int, ISpectrumForClassification<long>>
        {
            { Silicon, Spectrum(Peaks((1.740, 10000))) },
            { Iron, Spectrum(Peaks((0.705, 2000), (6.404, 8000))) }
        };

        [Fact]
        public void SpectrumIsAnalysedIntoTheShareOfEachElementReference()
        {
            using (var engine = new SpectralAnalysisEngine())
            {
                engine.SetReferencesForConfiguration(Sem, References());

                // The sample is 0.7 × the Silicon reference plus 0.3 × the Iron reference (600 =
                // 0.3 × 2000, 2400 = 0.3 × 8000), hence the 70 and 30 expected to one decimal
                // place.
                var composition = engine.AnalyseSpectrum(Spectrum(Peaks((1.740, 7000), (0.705, 600), (6.404, 2400)))).Single();

                Assert.Equal(70, composition.ElementConcentrations[Silicon], 1);
                Assert.Equal(30, composition.ElementConcentrations[Iron], 1);
                Assert.Equal(20, engine.BeamVoltageKV);
                Assert.True(Sem.IsIdenticalTo(engine.SemConfiguration));
            }
        }

        [Fact]
        public void DisabledAndMinorElementsAreLeftOutAndTheRestScaledTo100()
        {
            using (var engine = new SpectralAnalysisEngine())
            {
                engine.SetReferencesForConfiguration(Sem, References());
                // A 97/3 mix: 9700 = 0.97 × 10000, and Iron's 3 % falls below the threshold of 5
                // set next, so only Silicon is expected to remain.
                var spectrum = Spectrum(Peaks((1.740, 9700), (0.705, 60), (6.404, 240)));

                engine.MinimumElementConcentrationThreshold = 5;
                Assert.Equal(new[] { Silicon }, engine.AnalyseSpectrum(spectrum).Single().ElementConcentrations.Keys);

                engine.MinimumElementConcentrationThreshold = 0;
                // With Silicon disabled and no threshold, Iron alone is rescaled to 100.
                engine.EnabledElements = new Dictionary<int, bool> { { Silicon, false } };
                Assert.Equal(100, engine.AnalyseSpectrum(spectrum).Single().ElementConcentrations[Iron], 6);
            }
        }

        [Fact]
        public void ReferencesForTheSameConfigurationAreKeptAndADisposedEngineRefuses()
        {
            var engine = new SpectralAnalysisEngine();
            engine.SetReferencesForConfiguration(Sem, References());
            // This configuration differs from Sem only by 0.05 kV; the assertions expect the
            // earlier two references to survive rather than be replaced by this single one.
            engine.SetReferencesForConfiguration(new SystemConfiguration("SEM", "EDS", 20.05), new Dictionary<int, ISpectrumForClassification<long>> { { Silicon, Spectrum(Peaks((1.740, 1))) } });

            Assert.Equal(new uint[] { Silicon, Iron }, engine.AtomicNumbers());
            Assert.Equal(2, engine.CreateCopy().CalibratedReferences.Count);

            engine.Dispose();
            Assert.Throws<ObjectDisposedException>(() => engine.SemConfiguration);
        }

        [Fact]
        public void StoredZafCodesMapToTheirMethodsAndUnknownCodesAreRejected()
        {
            Assert.Equal(PathLengthMethod.RectangularPrismModel, ZafMethodFactory.PathLength(5));
            Assert.Equal(FluorescenceCorrectionMethod.ReedTpsOrModifiedNockoldsThinFilm, ZafMethodFactory.Fluorescence(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => ZafMethodFactory.BackscatterCoefficient(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => ZafMethodFactory.Absorption(-1));
        }
    }
}
