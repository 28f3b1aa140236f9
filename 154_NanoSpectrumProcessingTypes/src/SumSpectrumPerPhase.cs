/*
 * Accumulates scored spectra per key into score-binned sums, then reduces each key to one spectrum
 * built from its highest-scoring bins. AddSpectrumToSum may run on several threads: each thread
 * fills its own dictionary of per-bin arrays, indexed by the histogram bin of the score. Reading
 * SumSpectraPerMineral merges every thread's arrays into fresh arrays. For each key it then drops
 * the low-score bins that hold up to PassingPercentageForSum of the total counts and sums the
 * rest. SumSpectraForMultipleLists combines the results of several instances by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Hardware;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Report.Types;
using Nano.BasicTypes.Histograms;
using Nano.Utils.Common.Collections;

namespace Nano.SpectrumProcessing.Types
{
    /// <summary>
    ///     This takes spectra together with their scores, bins them by score, and sums the spectra of the best-scoring bins
    ///     up until the cutoff percentage of the counts (typically 50%), and it returns one sum spectrum per key previously passed into the class.
    ///     This is useful as a comparison against peak fitting.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class SumSpectrumPerPhase<T> : IDisposable
    {
        /// <summary>
        /// Maps a score to a bin index, and the length of its X sets how many bins each key's array
        /// has.
        /// </summary>
        private readonly Nano.BasicTypes.Histograms.HistogramNonLinear _histogramLookup;
        private readonly ISemConfiguration _configuration;

        /// <summary>
        /// Created with trackAllValues set, so the merge can enumerate every thread's dictionary
        /// through Values.
        /// </summary>
        private ThreadLocal<Dictionary<T, EmsSpectrum[]>> _sumSpectraPerCompositionalRangeThreadLocal;
        private readonly double edsDetectorTakeoffAngle;

        /// <summary>
        /// The lowest value should be a score 0. The high value should be 1 (for trueScore) and 100 (for ClassicScore)
        /// </summary>
        public SumSpectrumPerPhase(ISemConfiguration configuration, double minScore, double maxScore, int numBins)
        {
            _sumSpectraPerCompositionalRangeThreadLocal =
                new ThreadLocal<Dictionary<T, EmsSpectrum[]>>(true);

            // Applied to each new bin spectrum in CreateSpectrumCopy as the acquisition system and
            // detector values.
            _configuration = new SystemConfiguration(DeviceNameMangler.GetSemName(configuration.SemType),
                DeviceNameMangler.GetXrayDetectorName(configuration.XrayDetector), configuration.BeamVoltageKV);

            // Takeoff angle chosen from the SEM type and written as DetectorAngle on each new bin
            // spectrum.
            edsDetectorTakeoffAngle = EdsGeometry.GetXrayDetectorAngleBackup(configuration.SemType);

            _histogramLookup = HistogramFactory.CreateNonLinearlySpacedBinHistogram(minScore, maxScore, numBins);
        }

        /// <summary>
        /// Its Value is multiplied by a key's total counts to get the threshold that the dropped
        /// low-score bins may hold, so the default keeps about the top half of the counts.
        /// </summary>
        public Percentage PassingPercentageForSum { get; set; } = Percentage.Create(0.50);

        public void Dispose()
        {
            _sumSpectraPerCompositionalRangeThreadLocal?.Dispose();
            _sumSpectraPerCompositionalRangeThreadLocal = null;
        }

        /// <summary>
        /// Works only on the calling thread's dictionary, so concurrent callers need no lock. The
        /// first spectrum in a bin seeds a new EmsSpectrum that carries this instance's
        /// configuration, and later spectra are added into it with weight 1.
        /// </summary>
        public void AddSpectrumToSum(T key, ISpectrum spectrum, double score, string spectrumDescription = null)
        {
            var sumSpectraPerCompositionalRange = SumSpectrumPerCompositionalRangeThreadLocal;
            EmsSpectrum[] sumSpectra;
            if (!sumSpectraPerCompositionalRange.TryGetValue(key, out sumSpectra))
                sumSpectra = sumSpectraPerCompositionalRange[key] = CreateSpectrumArray();

            int bin = _histogramLookup.GetBin(score);

            if (sumSpectra[bin] == null)
                sumSpectra[bin] = CreateSpectrumCopy(spectrum, spectrumDescription);
            else
                sumSpectra[bin].Add(spectrum, 1.0);
        }

        /// <summary>
        /// Each read merges all threads again into new accumulators from CreateSpectrumCopy, so the
        /// thread-local bin spectra are never the ones added into. A key is left out when its sum
        /// is null, which happens when no cumulative count exceeds the threshold and the last bin
        /// is empty.
        /// </summary>
        public Dictionary<T, EmsSpectrum> SumSpectraPerMineral
        {
            get
            {
                var sumSpectraPerCompositionalRange = CollapseThreadLocalSpectraIntoSingleDictionary();
                var ret =
                    new Dictionary<T, EmsSpectrum>();

                foreach (var kvp in sumSpectraPerCompositionalRange)
                {
                    var sumSpectrum = CalculateSumSpectrumFromRank(kvp.Value);
                    if (sumSpectrum != null)
                        ret.Add(kvp.Key, sumSpectrum);
                }

                return ret;
            }
        }

        /// <summary>
        /// Uses the first instance's result dictionary as the accumulator and adds each later
        /// instance's spectra into it by key. Returns null for an empty collection.
        /// </summary>
        public static Dictionary<T, EmsSpectrum> SumSpectraForMultipleLists(
            ICollection<SumSpectrumPerPhase<T>> spectraToSum)
        {
            Dictionary<T, EmsSpectrum> ret = null;
            foreach (var sumClassic in spectraToSum)
            {
                var spectraPerMineral = sumClassic.SumSpectraPerMineral;
                if (ret == null)
                    ret = spectraPerMineral;
                else
                    foreach (var kvp in spectraPerMineral)
                    {
                        EmsSpectrum currentSum;
                        if (!ret.TryGetValue(kvp.Key, out currentSum))
                            ret.Add(kvp.Key, kvp.Value);
                        else
                            currentSum.Add(kvp.Value, 1.0);
                    }
            }

            return ret;
        }

        private EmsSpectrum[] CreateSpectrumArray()
        {
            return new EmsSpectrum[_histogramLookup.X.Length];
        }

        private EmsSpectrum CreateSpectrumCopy(ISpectrum spectrum, string spectrumDescription = null)
        {
            var spec = spectrum as EmsSpectrum;
            // An explicit description wins; otherwise an EmsSpectrum source keeps its own
            // description.
            if (spec != null && spectrumDescription == null)
                spectrumDescription = spec.Description;

            return new EmsSpectrum(spectrum, 0, spectrumDescription)
            {
                AcquisitionSystem = _configuration.SemType,
                DetectorAngle = edsDetectorTakeoffAngle,
                EdsDetectorValue = _configuration.XrayDetector,
                RtDet = _configuration.XrayDetector
            };
        }

        private Dictionary<T, EmsSpectrum[]> SumSpectrumPerCompositionalRangeThreadLocal
        {
            get
            {
                // The ThreadLocal has no value factory, so without this step a thread's first read
                // of Value would be null.
                if (!_sumSpectraPerCompositionalRangeThreadLocal.IsValueCreated)
                    _sumSpectraPerCompositionalRangeThreadLocal.Value = new Dictionary<T, EmsSpectrum[]>();

                return _sumSpectraPerCompositionalRangeThreadLocal.Value;
            }
        }

        private EmsSpectrum CalculateSumSpectrumFromRank(EmsSpectrum[] sumSpectra)
        {
            var totalCounts = sumSpectra.Select(o => o?.TotalCounts ?? 0).ToArray();
            // Prefix sums of the per-bin counts, with empty bins counting 0: bin counts
            // [10,20,30,40] give [10,30,60,100].
            var cumulativeTotalCounts = totalCounts
                .SelectWithIndex((o, i) => totalCounts.Take(i + 1).Sum())
                .ToArray();

            var totalCountsCollected = cumulativeTotalCounts.Last();

            // With a total of 100 and 50%, the threshold is 50, so the cutoff is bin 2 (cumulative
            // 60) and bins 2 and 3, 70 counts, are summed.
            var cutoffIndex = ComputeCutoffIndex(cumulativeTotalCounts, totalCountsCollected, PassingPercentageForSum);
            return ComputeSumSpectrumForArray(sumSpectra, cutoffIndex);
        }

        private static int ComputeCutoffIndex(IList<long> cumulativeTotalCounts,
            long totalCountsCollected, Percentage passingPercentageForSum)
        {
            // The threshold is rounded, and summing starts at the first bin whose cumulative count
            // is strictly greater than it.
            long lowerLimit = (long) Math.Round(totalCountsCollected * passingPercentageForSum.Value);

            for (var i = 0; i < cumulativeTotalCounts.Count; i++)
                if (cumulativeTotalCounts[i] > lowerLimit)
                    return i;

            // When no bin exceeds the threshold, for example when all counts are zero, only the
            // last bin is used.
            return cumulativeTotalCounts.Count - 1;
        }

        /// <summary>
        /// The first non-null spectrum at or after offset becomes the accumulator itself, and later
        /// ones are added into it, so that array element changes. Returns null when every element
        /// from offset onward is null.
        /// </summary>
        private static EmsSpectrum ComputeSumSpectrumForArray(IList<EmsSpectrum> spectraToSum, int offset = 0)
        {
            EmsSpectrum sumSpectrum = null;
            for (var i = offset; i < spectraToSum.Count; i++)
            {
                var spectrum = spectraToSum[i];
                if (spectrum != null)
                {
                    if (sumSpectrum == null)
                        sumSpectrum = spectrum;
                    else
                        sumSpectrum.Add(spectrum, 1.0);
                }
            }

            return sumSpectrum;
        }

        /// <summary>
        /// Builds one fresh array per key across all threads. For each bin, the first thread's
        /// spectrum seeds a new EmsSpectrum and the other threads' spectra are added into it.
        /// </summary>
        private Dictionary<T, EmsSpectrum[]> CollapseThreadLocalSpectraIntoSingleDictionary()
        {
            var ret = new Dictionary<T, EmsSpectrum[]>();
            foreach (var sumSpectraPerCompositionalRange in _sumSpectraPerCompositionalRangeThreadLocal.Values)
                foreach (var kvp in sumSpectraPerCompositionalRange)
                {
                    EmsSpectrum[] sumSpectra;
                    if (!ret.TryGetValue(kvp.Key, out sumSpectra))
                        sumSpectra = ret[kvp.Key] = CreateSpectrumArray();

                    for (var i = 0; i < sumSpectra.Length; i++)
                        if (kvp.Value[i] != null)
                        {
                            if (sumSpectra[i] == null)
                                sumSpectra[i] = CreateSpectrumCopy(kvp.Value[i]);
                            else
                                sumSpectra[i].Add(kvp.Value[i], 1.0);
                        }
                }


            return ret;
        }
    }
}
