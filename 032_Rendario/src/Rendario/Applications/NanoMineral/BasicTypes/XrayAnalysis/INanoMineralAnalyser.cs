using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.NanoMineral.BasicTypes.XrayAnalysis
{
    /// <summary>
    /// Analyzes a high-count x-ray spectrum with respect to a set of reference "minerals".
    /// </summary>
    public interface INanoMineralAnalyser : IXrayAnalyser, IDisposable
    {
        /// <summary>
        /// Specify which reference elements, minerals and solid solutions are used for the current analysis
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="elementSpectra"></param>
        /// <param name="mineralSpectra"></param>
        /// <param name="solidSolutions"></param>
        /// <param name="elementExchangeGroups"></param>
        void SetReferencesForConfiguration(ISemConfiguration configuration, IEnumerable<KeyValuePair<int, ISpectrumForClassification<long>>> elementSpectra, IEnumerable<KeyValuePair<MineralVariationIdStandard, ISpectrumForClassification<long>>> mineralSpectra, IEnumerable<SolidSolutionSpecification> solidSolutions, IEnumerable<ElementExchangeGroupVariation> elementExchangeGroups);

        /// <summary>
        /// Returns the best single combination for the spectrum, using the currently enabled solid
        /// solutions.
        /// </summary>
        IMineralCombinationMatch AnalyseSpectrum(ISpectrumForClassification<long> spectrum);

        /// <summary>
        /// Constraints on this would exclude using a solid solution multiple times and could potentially exclude certain minerals as being combinatorially ranked.
        /// </summary>
        /// <param name="spectrum"></param>
        /// <param name="disallowedSolidSolutions"></param>
        /// <param name="applyUnknownFilter"></param>
        /// <returns></returns>
        IMineralCombinationMatch AnalyseSpectrumWithMineralConstraint(ISpectrumForClassification<long> spectrum, IEnumerable<SolidSolutionName> disallowedSolidSolutions, bool applyUnknownFilter);

        /// <summary>
        /// Returns at most maxResults candidate combinations. The disallowed solid solutions are
        /// excluded from every candidate.
        /// </summary>
        IList<IMineralCombinationMatch> GetPossibleMatches(ISpectrumForClassification<long> spectrum, int maxResults, bool discardUnknownSolutions, IEnumerable<SolidSolutionName> disallowedSolidSolutions);

        /// <summary>
        /// Create a synthetic mineral spectrum from a mineral composition description
        /// </summary>
        /// <param name="composition"></param>
        /// <param name="spectrumScale"></param>
        /// <returns></returns>
        ISpectrumForClassification<long> GenerateSyntheticSpectrum(IReadOnlyDictionary<MineralVariationId, double> composition, double spectrumScale);

        /// <summary>
        /// Restores the default reference and enablement state. Callers should set references again
        /// afterwards if the defaults are not wanted.
        /// </summary>
        void ResetToDefault();

        void SetAllSolidSolutionsEnabled(bool enabled);

        IEnumerable<SolidSolutionName> EnabledSolidSolutions { get; set; }

        /// <summary>
        /// The bool result reports whether the change was applied, for example false for an unknown
        /// name.
        /// </summary>
        bool SetSolidSolutionEnabled(SolidSolutionName solidSolutionName, bool enabled);

        bool GetSolidSolutionEnabled(SolidSolutionName solidSolutionName);

        double BeamVoltageKV { get; }

        /// <summary>
        /// This is the peak width that the fitting relies on, so it depends on the detector
        /// calibration.
        /// </summary>
        double MnFWHM { get; }

        IEnumerable<SolidSolutionName> SolidSolutionNames { get; }

        /// <summary>
        /// Replacing the settings changes how later analyses run. Matches already returned are not
        /// affected.
        /// </summary>
        NanoMineralSettings Settings { get; set; }

        [Obsolete]
        void DumpAllReferenceSpectraToFolder(string folder);
    }
}
