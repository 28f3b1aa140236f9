/*
 * Wraps a native X-ray analysis engine, held through the pointer m_pXrayAnalysisEngine. The public
 * constructor creates it, the copy constructor duplicates it and DestroyEngine frees it.
 * References reach the engine through SetReferencesForConfiguration and then SetTemplates, which
 * checks that all of them share one channel layout and stores that layout in fields; Quantify
 * later requires every measured spectrum to match those fields. Quantify multiplies the fitted
 * weights by each template's sum to get counts and then turns the counts into percentages.
 * GenerateSpectrum runs the same step backwards to build a synthetic spectrum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis;
using XrayAnalysisEngine = Rendario.iDiscover.XraySpectrumAnalysis.XrayAnalysisEngine;

namespace QemScan.Measurement.XraySpectrumAnalysis
{
    /// <summary>
    /// The engine side of the wrapper: creating, copying and freeing the engine, handing it the
    /// element references and turning its fitted weights into compositions.
    /// </summary>
    public unsafe partial class SpectralAnalysisEngine
    {
        private ISemConfiguration _templateConfiguration;
        /// <summary>
        /// Channel width and zero-peak offset shared by all references, both set by SetTemplates.
        /// Once the engine holds templates, Quantify rejects spectra with other values, and
        /// WorkingElementSpectra and GenerateSpectrum stamp these values onto the spectra they
        /// build.
        /// </summary>
        private double _energyPerChannelKeV;
        private uint _zeroPeakChannelOffset;

        public SpectralAnalysisEngine()
        {
            m_pXrayAnalysisEngine = XrayAnalysisEngine.Create();
        }

        /// <summary>
        /// Copy gives this instance its own native engine, so either one can be destroyed without
        /// affecting the other. The dictionaries are copied, so adding or removing an entry in one
        /// is not seen by the other, but the spectrum objects and the calibration object are
        /// shared.
        /// </summary>
        private SpectralAnalysisEngine(SpectralAnalysisEngine other)
        {
            m_pXrayAnalysisEngine = XrayAnalysisEngine.Copy(other.m_pXrayAnalysisEngine);
            _templateConfiguration = other._templateConfiguration;
            _energyPerChannelKeV = other._energyPerChannelKeV;
            _zeroPeakChannelOffset = other._zeroPeakChannelOffset;
            CalibratedReferences = new Dictionary<int, ISpectrumForClassification<long>>(other.CalibratedReferences);
            EnabledElements = new Dictionary<int, bool>(other.EnabledElements);
            MinimumElementConcentrationThreshold = other.MinimumElementConcentrationThreshold;
            MinimumTemplateEnergyKv = other.MinimumTemplateEnergyKv;
            EdsXrayDetectorCalibration = other.EdsXrayDetectorCalibration;
        }

        ~SpectralAnalysisEngine()
        {
            Dispose(false);
        }

        public IEdsSystemCalibration EdsXrayDetectorCalibration { get; set; }

        public IDictionary<int, ISpectrumForClassification<long>> CalibratedReferences { get; private set; } = new Dictionary<int, ISpectrumForClassification<long>>();

        /// <summary>
        /// The references as the engine holds them, after calibration.
        /// </summary>
        public IDictionary<int, ISpectrumForClassification<long>> WorkingElementSpectra => m_pXrayAnalysisEngine->Templates.ToDictionary(
            kvp => kvp.Key,
            kvp => (ISpectrumForClassification<long>)new LongSpectrum(BeamVoltageKV, _energyPerChannelKeV, kvp.Value.Select(v => (long)Math.Round(v)).ToArray(),
                _zeroPeakChannelOffset, m_pXrayAnalysisEngine->MnFwhmKv));

        /// <summary>
        /// A percentage. Quantify compares it with each element's share of the fitted counts times
        /// 100, so the default of 0 keeps every positive share.
        /// </summary>
        public double MinimumElementConcentrationThreshold { get; set; }

        /// <summary>
        /// Quantify turns this into the first channel fitted: at 0.01 keV per channel with a
        /// zero-peak offset of 20, 0.5 keV gives 20 + 50 = channel 70.
        /// </summary>
        public double MinimumTemplateEnergyKv { get; set; }

        /// <summary>
        /// Elements missing here count as enabled.
        /// </summary>
        public IDictionary<int, bool> EnabledElements { get; set; } = new Dictionary<int, bool>();

        public IReadOnlyCollection<uint> AtomicNumbers() => m_pXrayAnalysisEngine->Templates.Keys.Select(z => (uint)z).ToList();

        private string TemplateSemModelName => _templateConfiguration?.SemType;

        private string TemplateXrayDetectorModelName => _templateConfiguration?.XrayDetector;

        private double TemplateBeamVoltageEv => m_pXrayAnalysisEngine->TemplateBeamVoltageEv;

        private void SetReferencesForConfiguration(XrayAnalysisEngine* engine, ISemConfiguration configuration, IDictionary<int, ISpectrumForClassification<long>> spectra)
        {
            SetTemplates(engine, configuration, spectra.ToDictionary(kvp => kvp.Key, kvp => ToTemplate(kvp.Value)));
            CalibratedReferences = new Dictionary<int, ISpectrumForClassification<long>>(spectra);
        }

        /// <summary>
        /// The engine keeps the unrounded doubles, but CalibratedReferences gets copies rounded to
        /// long, so 12.5 becomes 12 under Math.Round's round-half-to-even. A missing resolution is
        /// stored as 0.
        /// </summary>
        private void SetReferencesForConfiguration(XrayAnalysisEngine* engine, ISemConfiguration configuration, IDictionary<int, ISpectrumForClassification<double>> spectra)
        {
            SetTemplates(engine, configuration, spectra.ToDictionary(kvp => kvp.Key, kvp => ToTemplate(kvp.Value)));
            CalibratedReferences = spectra.ToDictionary(kvp => kvp.Key, kvp => (ISpectrumForClassification<long>)new LongSpectrum(kvp.Value.BeamKeV, kvp.Value.EnergyPerChannelKeV,
                kvp.Value.Points.Select(v => (long)Math.Round(v)).ToArray(), kvp.Value.ZeroPeakChannelOffset, kvp.Value.MnFWHMKv.GetValueOrDefault()));
        }

        /// <summary>
        /// Every template is compared with the first before the engine is touched, so a mismatched
        /// set throws and leaves the engine, the fields and the caller's CalibratedReferences
        /// unchanged. An empty set passes the check, gives the engine no templates, sets the width
        /// and offset fields to 0 and keeps the engine's resolution.
        /// </summary>
        private void SetTemplates(XrayAnalysisEngine* engine, ISemConfiguration configuration, IDictionary<int, (double[] Points, double EnergyPerChannelKeV, uint ZeroPeakChannelOffset, double? MnFwhmKv)> templates)
        {
            var first = templates.Values.FirstOrDefault();
            if (templates.Values.Any(t => t.Points.Length != first.Points.Length || t.EnergyPerChannelKeV != first.EnergyPerChannelKeV || t.ZeroPeakChannelOffset != first.ZeroPeakChannelOffset))
                throw new ArgumentException("Every reference spectrum must have the same channels", nameof(templates));

            engine->SetTemplates(templates.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Points), configuration.BeamVoltageKV * 1000.0);
            // Only the first reference's resolution is used; if it has none, the engine keeps its
            // current value.
            engine->MnFwhmKv = first.MnFwhmKv.GetValueOrDefault(engine->MnFwhmKv);
            _templateConfiguration = configuration;
            _energyPerChannelKeV = first.EnergyPerChannelKeV;
            _zeroPeakChannelOffset = first.ZeroPeakChannelOffset;
        }

        private static (double[] Points, double EnergyPerChannelKeV, uint ZeroPeakChannelOffset, double? MnFwhmKv) ToTemplate<T>(ISpectrumForClassification<T> spectrum)
            => (spectrum.Points.Select(p => Convert.ToDouble(p)).ToArray(), spectrum.EnergyPerChannelKeV, spectrum.ZeroPeakChannelOffset, spectrum.MnFWHMKv);

        /// <summary>
        /// A pointer cleared by DestroyEngine marks the disposed state. Every spectrum yields
        /// exactly one composition.
        /// </summary>
        private IReadOnlyCollection<Composition> AnalyseSpectrum<T>(XrayAnalysisEngine* engine, ISpectrumForClassification<T> spectrum)
        {
            if (engine == null)
                throw new ObjectDisposedException("This object has been disposed");

            return new[] { Quantify(engine, spectrum.Points.Select(p => Convert.ToDouble(p)).ToArray(), spectrum.EnergyPerChannelKeV, spectrum.ZeroPeakChannelOffset) };
        }

        /// <summary>
        /// Fits the enabled references above the minimum template energy; each element's share of
        /// the fitted counts, in percent, is its concentration. Shares below the threshold are
        /// dropped and the rest scaled back to 100.
        /// </summary>
        private Composition Quantify(XrayAnalysisEngine* engine, double[] points, double energyPerChannelKeV, uint zeroPeakChannelOffset)
        {
            // With no templates, DefaultIfEmpty substitutes the spectrum's own length and the
            // width and offset test is skipped, so any spectrum passes. Otherwise the length must
            // equal the first template's, and the width and offset must equal the values
            // SetTemplates stored.
            if (points.Length != engine->Templates.Values.Select(t => t.Length).DefaultIfEmpty(points.Length).First()
                || (engine->Templates.Count > 0 && (energyPerChannelKeV != _energyPerChannelKeV || zeroPeakChannelOffset != _zeroPeakChannelOffset)))
                throw new ArgumentException("The spectrum must have the channels of the references");

            // Math.Ceiling skips a channel that lies only partly above the threshold. The clamp on
            // the next lines keeps the start inside the spectrum, and an empty spectrum starts at
            // 0.
            var firstChannel = (int)zeroPeakChannelOffset + (int)Math.Ceiling(MinimumTemplateEnergyKv / energyPerChannelKeV);
            var enabled = engine->Templates.Keys.Where(z => !EnabledElements.TryGetValue(z, out var on) || on);
            var weights = engine->Fit(points, enabled, Math.Max(0, Math.Min(firstChannel, points.Length - 1)));

            // A weight scales the whole template, so the weight times the template's sum is the
            // counts that element contributes: 0.5 on a template summing to 2000 gives 1000
            // counts.
            var counts = weights.ToDictionary(kvp => kvp.Key, kvp => kvp.Value * engine->Templates[kvp.Key].Sum());
            var composition = new Composition();
            var total = counts.Values.Sum();
            // A zero or negative total returns an empty composition instead of dividing by that
            // total.
            if (total <= 0)
                return composition;

            // Shares are measured against the full total before anything is dropped. Counts of
            // 900, 80 and 20 with a threshold of 5 give shares of 90, 8 and 2, so the 20 is
            // dropped and the rest become 900/980 = 91.84 and 8.16 percent. Negative counts are
            // always dropped.
            var kept = counts.Where(kvp => kvp.Value / total * 100 >= MinimumElementConcentrationThreshold && kvp.Value > 0).ToList();
            var keptTotal = kept.Sum(kvp => kvp.Value);
            foreach (var kvp in kept)
                composition.ElementConcentrations[kvp.Key] = kvp.Value / keptTotal * 100;

            return composition;
        }

        /// <summary>
        /// Analyses the spectrum against a standard of known composition: each element's
        /// concentration is the standard's, scaled by the ratio of fitted counts (a k-ratio),
        /// and the result is scaled to 100. A standard with less silicon than the threshold gives
        /// the blind analysis.
        /// </summary>
        public Composition AnalyseSpectrumAgainstMineralStandard(ISpectrumForClassification<long> highCountMineralSpectrum, ISpectrumForClassification<long> referenceMineralHighCountSpectrum,
            Composition referenceMineralComposition, double minimumSiliconWeightPercentThreshold, string mineralNameDebugJunkUnused, out bool performedBlindAnalysisOnly)
        {
            const int silicon = 14;
            // Computed even when it is not returned, so a disposed engine or a spectrum with other
            // channels throws here, before the standard is used.
            var blind = AnalyseSpectrum(highCountMineralSpectrum).First();
            // A standard without silicon reads as 0, so it gives the blind result whenever the
            // threshold is above 0.
            referenceMineralComposition.ElementConcentrations.TryGetValue(silicon, out var referenceSilicon);
            performedBlindAnalysisOnly = referenceSilicon < minimumSiliconWeightPercentThreshold;
            if (performedBlindAnalysisOnly)
                return blind;

            // Both fits cover only the standard's elements and start at channel 0. They ignore
            // EnabledElements, MinimumTemplateEnergyKv and the concentration threshold.
            var measured = m_pXrayAnalysisEngine->Fit(highCountMineralSpectrum.Points.Select(p => (double)p).ToArray(), referenceMineralComposition.ElementConcentrations.Keys, 0);
            var reference = m_pXrayAnalysisEngine->Fit(referenceMineralHighCountSpectrum.Points.Select(p => (double)p).ToArray(), referenceMineralComposition.ElementConcentrations.Keys, 0);

            // Elements that the reference fit gives no positive weight are left out, which avoids
            // dividing by zero. With 20 percent silicon in the standard, a measured weight of 0.9
            // and a reference weight of 1.0 give 18 before normalising.
            var scaled = referenceMineralComposition.ElementConcentrations
                .Where(kvp => reference.TryGetValue(kvp.Key, out var r) && r > 0)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value * measured[kvp.Key] / reference[kvp.Key]);
            var total = scaled.Values.Sum();

            var composition = new Composition();
            foreach (var kvp in scaled.Where(kvp => total > 0))
                composition.ElementConcentrations[kvp.Key] = kvp.Value / total * 100;
            return composition;
        }

        /// <summary>
        /// The engine keeps its templates as given; it takes the new resolution for the spectra
        /// it generates.
        /// </summary>
        private void CalibrateElementalStandards(double mnFwhmKv)
        {
            m_pXrayAnalysisEngine->MnFwhmKv = mnFwhmKv;
        }

        /// <summary>
        /// A spectrum made of the references in the given proportions of counts, totalling
        /// totalCounts.
        /// </summary>
        private ISpectrumForClassification<double> GenerateSpectrum(XrayAnalysisEngine* engine, IDictionary<int, double> elementalPeakRatio, double totalCounts, bool fromWorkingSpectra)
        {
            // The ratios are normalised by the sum of all of them, including elements without a
            // template, whose share is then lost. Ratios of 1 for element 26 and 1 for an element
            // without a template, with 1000 total counts, give element 26 only 500 counts. Each
            // weight reverses Quantify's count step: the counts divided by the template's sum.
            var ratioSum = elementalPeakRatio.Values.Sum();
            var weights = elementalPeakRatio.Where(kvp => engine->Templates.ContainsKey(kvp.Key))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value / ratioSum * totalCounts / engine->Templates[kvp.Key].Sum());
            return new DoubleSpectrum(BeamVoltageKV, _energyPerChannelKeV, engine->Synthesize(weights), _zeroPeakChannelOffset, engine->MnFwhmKv);
        }

        private void DestroyEngine()
        {
            // The null check makes a second call do nothing, and clearing the pointer makes later
            // analysis throw ObjectDisposedException.
            if (m_pXrayAnalysisEngine != null)
            {
                XrayAnalysisEngine.Destroy(m_pXrayAnalysisEngine);
                m_pXrayAnalysisEngine = null;
            }
        }

        private void FinalizeEngine() => DestroyEngine();
    }
}
