/*
 * Reads the grid square categorization settings from one configuration section, with a built-in
 * default for each. Each getter queries the config helper on every call and uses the default
 * whenever the helper returns no value, so a missing entry never causes an error. Settings cover
 * histogram bins, cluster count, outlier handling with its K and T parameters, broken-square
 * removal with its crack ratio and minimum area, and a sigma factor for a removal threshold.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    /// <summary>
    /// Settings for the Gridsquare categorizing algorithm
    /// </summary>
    internal static class CategorizationSettings
    {
        #region Config helper

        /// <summary>
        /// One shared helper instance serves all getters; it is created when the class is first
        /// used.
        /// </summary>
        private static readonly Rendario.Applications.Common.Omp.Interface.ConfigHelper configHelper =
            new Rendario.Applications.Common.Omp.Interface.ConfigHelper();

        #endregion Config helper

        /// <summary>
        /// All keys are looked up under this section path; these key strings must match the
        /// configuration entry names exactly, since a mismatch silently yields the default.
        /// </summary>
        const string SectionKey = "ScreeningSettingsGroup/CategorizationSettings";
        const string NrBinsKey = "NumberOfBins";
        const string NrClustersKey = "NumberOfClusters";
        const string MaximumAllowedCrackRatioKey = "MaximumAllowedCrackRatio";
        const string OutlierKKey = "OutlierK";
        const string OutlierTKey = "OutlierT";
        const string HandleOutlierKey = "HandleOutliers";
        const string RemoveBrokenSquaresKey = "RemoveBrokenSquares";
        const string MinimumAreaForRemovalKey = "MinimalAreaForRemoval";
        const string FwhhRemovalThresholdSigmaFactorKey = "FwhhRemovalSigmaFactor";

        /// <summary>
        /// Defaults apply per setting, so a configuration may override some values and leave the
        /// rest at these.
        /// </summary>
        const int NrBinsDefault = 32;
        const int NrClustersDefault = 5;
        const double MaximumAllowedCrackRatioDefault = 0.02;
        const double MinimumAreaForRemovalDefault = 0.2;
        const double FwhhRemovalThresholdSigmaFactorDefault = 2.5;
        const int OutlierKDefault = 15;
        const int OutlierTDefault = 5;
        const bool HandleOutliersDefault = true;
        const bool RemoveBrokenSquaresDefault = true;

        /// <summary>
        /// The value read is returned without range checks, so an out-of-range configured value
        /// reaches callers unchanged.
        /// </summary>
        public static int GetNrOfBins() => 
            configHelper.GetIntFromConfig(SectionKey, NrBinsKey) ?? NrBinsDefault;

        /// <summary>
        /// Booleans use the same fallback rule, so an absent entry means outliers are handled and
        /// broken squares are removed.
        /// </summary>
        public static bool HandleOutliers() => 
            configHelper.GetBoolFromConfig(SectionKey, HandleOutlierKey) ?? HandleOutliersDefault;

        public static bool RemoveBrokenSquares() => 
            configHelper.GetBoolFromConfig(SectionKey, RemoveBrokenSquaresKey) ?? RemoveBrokenSquaresDefault;

        public static int OutlierK() => 
            configHelper.GetIntFromConfig(SectionKey, OutlierKKey) ?? OutlierKDefault;

        public static int OutlierT() => 
            configHelper.GetIntFromConfig(SectionKey, OutlierTKey) ?? OutlierTDefault;

        public static int GetNrOfClusters() => 
            configHelper.GetIntFromConfig(SectionKey, NrClustersKey) ?? NrClustersDefault;

        public static double GetMaximumAllowedCrackRatio() => 
            configHelper.GetDoubleFromConfig(SectionKey, MaximumAllowedCrackRatioKey) ?? MaximumAllowedCrackRatioDefault;

        /// <summary>
        /// The method name and its key string differ in wording; the key string is what the
        /// configuration must contain.
        /// </summary>
        public static double GetMinimumGridsquareAreaForRemoval() => 
            configHelper.GetDoubleFromConfig(SectionKey, MinimumAreaForRemovalKey) ?? MinimumAreaForRemovalDefault;

        /// <summary>
        /// Falls back to 2.5 when the entry is absent.
        /// </summary>
        public static double GetFwhhRemovalThresholdSigmaFactor() => 
            configHelper.GetDoubleFromConfig(SectionKey, FwhhRemovalThresholdSigmaFactorKey) 
            ?? FwhhRemovalThresholdSigmaFactorDefault;
    }
}
