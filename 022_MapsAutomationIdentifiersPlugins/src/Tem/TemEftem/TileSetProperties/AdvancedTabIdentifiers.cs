/*
 * Defines identifier strings for the TEM/EFTEM advanced tab, each "TemTemEftem" plus the class and
 * member names. It shares its class name with the STEM AdvancedTabIdentifiers, and many members
 * match by name. The values differ in their prefix, so importing the wrong namespace still
 * compiles but yields text for the other tab.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.TemEftem.TileSetProperties
{
    public static class AdvancedTabIdentifiers
    {
        public const string AdvancedTab = "TemTemEftemAdvancedTabIdentifiersAdvancedTab";
        public const string CetaNoiseReductionCheckBox = "TemTemEftemAdvancedTabIdentifiersCetaNoiseReductionCheckBox";
        public const string CetaFramesSummedTextBox = "TemTemEftemAdvancedTabIdentifiersCetaFramesSummedTextBox";
        public const string FalconElectronCountingComboBox = "TemTemEftemAdvancedTabIdentifiersFalconElectronCountingComboBox";
        public const string FalconAlignIntegratedImageComboBox = "TemTemEftemAdvancedTabIdentifiersFalconAlignIntegratedImageComboBox";
        public const string BioQuantumElectronCountingComboBox = "TemTemEftemAdvancedTabIdentifiersBioQuantumElectronCountingComboBox";
        /// <summary>
        /// Spot size is a combo box here, while TemplateEditIdentifiers holds a text box for it.
        /// </summary>
        public const string SpotSizeComboBox = "TemTemEftemAdvancedTabIdentifiersSpotSizeComboBox";
        public const string ProbeModeComboBox = "TemTemEftemAdvancedTabIdentifiersProbeModeComboBox";
        public const string UseImageCorrectionsCheckBox = "TemTemEftemAdvancedTabIdentifiersUseImageCorrectionsCheckBox";
        public const string SettlingTimeTextBox = "TemTemEftemAdvancedTabIdentifiersSettlingTimeTextBox";
        public const string FromMicroscopeButton = "TemTemEftemAdvancedTabIdentifiersFromMicroscopeButton";
        public const string ToMicroscopeButton = "TemTemEftemAdvancedTabIdentifiersToMicroscopeButton";
        public const string C2AperturesComboBox = "TemTemEftemAdvancedTabIdentifiersC2AperturesComboBox";
        /// <summary>
        /// The slit values appear only in this class, not in the STEM advanced tab.
        /// </summary>
        public const string InsertSlitComboBox = "TemTemEftemAdvancedTabIdentifiersInsertSlitComboBox";
        public const string SlitWidthTextBox = "TemTemEftemAdvancedTabIdentifiersSlitWidthTextBox";
    }
}
