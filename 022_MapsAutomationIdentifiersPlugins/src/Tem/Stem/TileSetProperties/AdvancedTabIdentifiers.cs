/*
 * Defines identifier strings for the STEM advanced tab, each "TemStem" plus the class and member
 * names. The class shares its name with the one in the TemEftem namespace, so code importing both
 * namespaces must qualify which AdvancedTabIdentifiers it means.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Stem.TileSetProperties
{
    public static class AdvancedTabIdentifiers
    {
        public const string AdvancedTab = "TemStemAdvancedTabIdentifiersAdvancedTab";
        public const string SpotSizeComboBox = "TemStemAdvancedTabIdentifiersSpotSizeComboBox";
        public const string BeamConvergenceAngleTextBox = "TemStemAdvancedTabIdentifiersBeamConvergenceAngleTextBox";
        public const string BeamConvergenceAngleRangeTextBox = "TemStemAdvancedTabIdentifiersBeamConvergenceAngleRangeTextBox";
        public const string GainTextBox = "TemStemAdvancedTabIdentifiersGainTextBox";
        public const string OffsetTextBox = "TemStemAdvancedTabIdentifiersOffsetTextBox";
        public const string UseImageCorrectionsCheckBox = "TemStemAdvancedTabIdentifiersUseImageCorrectionsCheckBox";
        public const string SettlingTimeTextBox = "TemStemAdvancedTabIdentifiersSettlingTimeTextBox";
        /// <summary>
        /// The STEM focus and tile set tabs have From and To microscope buttons too. The class part
        /// of each value keeps these three pairs apart.
        /// </summary>
        public const string FromMicroscopeButton = "TemStemAdvancedTabIdentifiersFromMicroscopeButton";
        public const string ToMicroscopeButton = "TemStemAdvancedTabIdentifiersToMicroscopeButton";
        public const string C2AperturesComboBox = "TemStemAdvancedTabIdentifiersC2AperturesComboBox";
        public const string CameraLengthLabel = "TemStemAdvancedTabIdentifiersCameraLengthLabel";
    }
}
