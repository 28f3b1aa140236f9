/*
 * Groups STEM auto-function identifier strings for two settings views, autofocus and OptiSTEM,
 * each value being "TemStem" plus the class and member names. The autofocus step, dwell and coarse
 * search members share names with ones in AcquisitionSettingsIdentifiers but hold different text.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Stem.TileSetProperties
{
    public static class AutoFunctionsStemIdentifiers
    {
        public const string AutoFocusSettingsViewStem = "TemStemAutoFunctionsStemIdentifiersAutoFocusSettingsViewStem";
        public const string IncludeCoarseSearchCheckBox = "TemStemAutoFunctionsStemIdentifiersIncludeCoarseSearchCheckBox";
        public const string CoarseStepTextBox = "TemStemAutoFunctionsStemIdentifiersCoarseStepTextBox";
        public const string FineStepTextBox = "TemStemAutoFunctionsStemIdentifiersFineStepTextBox";
        public const string NumberOfStepsTextBox = "TemStemAutoFunctionsStemIdentifiersNumberOfStepsTextBox";
        public const string DwellTimeTextBox = "TemStemAutoFunctionsStemIdentifiersDwellTimeTextBox";
        public const string ResetAutoFocusButton = "TemStemAutoFunctionsStemIdentifiersResetAutoFocusButton";

        /// <summary>
        /// Starts the second view's entries; only one field follows it.
        /// </summary>
        public const string OptiSTEMSettingsViewStem = "TemStemAutoFunctionsStemIdentifiersOptiSTEMSettingsViewStem";
        public const string OptiSTEMAlgorithmTextBox = "TemStemAutoFunctionsStemIdentifiersOptiSTEMAlgorithmTextBox";
    }
}
