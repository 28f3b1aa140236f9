/*
 * Gathers TEM auto-function identifier strings as const fields, covering a tile set tab, a list
 * view, template and mode combo boxes, settings dialogs and auto-eucentric settings. Four of the
 * values end in {0} and need string.Format with an index or key before they match a single
 * element. The rest are used as they stand.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem
{
    public static class CommonAutoFunctionsIdentifiers
    {
        public const string TileSetAutoFunctionsTab = "TemCommonAutoFunctionsIdentifiersTileSetAutoFunctionsTab";
        public const string AutoFunctionsListView = "TemCommonAutoFunctionsIdentifiersAutoFunctionsListView";
        /// <summary>
        /// Formatted per row, for example string.Format(AutoFunctionTemplateComboBox, 0) yields
        /// TemCommonAutoFunctionsIdentifiersAutoFunctionTemplateComboBox0. The mode value below
        /// follows the same pattern.
        /// </summary>
        public const string AutoFunctionTemplateComboBox = "TemCommonAutoFunctionsIdentifiersAutoFunctionTemplateComboBox{0}";
        public const string AutoFunctionModeComboBox = "TemCommonAutoFunctionsIdentifiersAutoFunctionModeComboBox{0}";
        public const string AutoFunctionSettingsDialogView = "TemCommonAutoFunctionsIdentifiersAutoFunctionSettingsDialogView";

        public const string AutoFunctionsDefaultTemplatesView = "TemCommonAutoFunctionsIdentifiersAutoFunctionsDefaultTemplatesView";

        public const string AutoEucentricSettingsView = "TemCommonAutoFunctionsIdentifiersAutoEucentricSettingsView";
        /// <summary>
        /// Its value is the one above with Stem appended, so only that suffix tells the two views
        /// apart.
        /// </summary>
        public const string AutoEucentricSettingsViewStem = "TemCommonAutoFunctionsIdentifiersAutoEucentricSettingsViewStem";
        public const string AdvancedSetupButton = "TemCommonAutoFunctionsIdentifiersAdvancedSetupButton{0}";
        public const string ConfigurationButton = "TemCommonAutoFunctionsIdentifiersConfigurationButton";
        public const string AutoFunctionSettingsTab = "TemCommonAutoFunctionsIdentifiersAutoFunctionSettingsTab{0}";
        public const string FinalStageAngleTextBox = "TemCommonAutoFunctionsIdentifiersFinalStageAngleTextBox";
        public const string MaximumZHeightDeviation = "TemCommonAutoFunctionsIdentifiersMaximumZHeightDeviation";
        public const string UseImageFilteringForEucentricCheckBox = "TemTemEftemCommonAutoFunctionsIdentifiersUseImageFilteringForEucentricCheckBox";
        public const string ResetAutoEucentricButton = "TemCommonAutoFunctionsIdentifiersResetAutoEucentricButton";
    }
}
