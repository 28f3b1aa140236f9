/*
 * Declares the types used for elemental x-ray analysis: a spectrum sampling enum, a quantification
 * step enum, and an analyser contract. The analyser takes reference spectra for a SEM
 * configuration and holds calibrated and working spectra keyed by integer. It also holds
 * per-element enable flags and concentration and template-energy thresholds. It turns a spectrum
 * into compositions, or into one composition judged against a mineral standard.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// The values are written as bit patterns, with None at zero.
    /// </summary>
    public enum SpectrumSampling
    {
        None = 0x00000000,
        HighEnergy = 0x00000001
    }

    /// <summary>
    /// Models discrete steps in the quantification process
    /// </summary>
    public enum QuantificationStep
    {
        /// <summary>
        /// Weighted least squares
        /// </summary>
        WeightedLeastSquares
    }
    public interface IElementalAnalyser : IXrayAnalyser, IDisposable
    {
        /// <summary>
        /// Create a copy of the current state, most likely prior to modifying the references.
        /// </summary>
        /// <returns></returns>
        IElementalAnalyser CreateCopy();

        /// <summary>
        /// The spectra are keyed by the same integer keys that the calibrated and working
        /// dictionaries and the enabled-element flags use.
        /// </summary>
        void SetReferencesForConfiguration(ISemConfiguration configuration, IDictionary<int, ISpectrumForClassification<long>> spectra);

        IDictionary<int, ISpectrumForClassification<long>> CalibratedReferences { get; }

        IDictionary<int, ISpectrumForClassification<long>> WorkingElementSpectra { get; }

        double MinimumElementConcentrationThreshold { get; set; }


        double MinimumTemplateEnergyKv { get;set; }


        IDictionary<int,bool> EnabledElements { get; set; }

        IReadOnlyCollection<uint> AtomicNumbers();

        /// <summary>
        /// One overload takes integer-count spectra and the other takes floating-point spectra, and
        /// each returns a read-only collection of compositions.
        /// </summary>
        IReadOnlyCollection<Composition> AnalyseSpectrum(ISpectrumForClassification<long> spectrum);

        IReadOnlyCollection<Composition> AnalyseSpectrum(ISpectrumForClassification<double> spectrum);

        /// <summary>
        /// This compares a high-count spectrum with a reference mineral spectrum and its known
        /// composition, subject to a silicon weight-percent threshold, and reports through the out
        /// flag whether only a blind analysis was done.
        /// </summary>
        Composition AnalyseSpectrumAgainstMineralStandard(ISpectrumForClassification<long> highCountMineralSpectrum, ISpectrumForClassification<long> referenceMineralHighCountSpectrum, Composition referenceMineralComposition, double minimumSiliconWeightPercentThreshold, string mineralNameDebugJunkUnused, out bool performedBlindAnalysisOnly);
    }
}
