/*
 * Provides identifier strings for the STEM focus tab, each "TemStem" plus the class and member
 * names. Unlike its TemEftem counterpart, it has separate intensity lens and intensity focus
 * fields and no nominal defocus or single focus field.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Stem.TileSetProperties
{
    public static class FocusTabIdentifiers
    {
        public const string FocusTab = "TemStemFocusTabIdentifiersFocusTab";
        public const string FocusMethodComboBox = "TemStemFocusTabIdentifiersFocusMethodComboBox";
        public const string ObjectiveLensTextBox = "TemStemFocusTabIdentifiersObjectiveLensTextBox";
        public const string IntensityLensTextBox = "TemStemFocusTabIdentifiersIntensityLensTextBox";
        public const string IntensityFocusTextBox = "TemStemFocusTabIdentifiersIntensityFocusTextBox";
        public const string ObjectiveFocusTextBox = "TemStemFocusTabIdentifiersObjectiveFocusTextBox";
        public const string StageZTextBox = "TemStemFocusTabIdentifiersStageZTextBox";
        public const string GetButton = "TemStemFocusTabIdentifiersGetButton";
        /// <summary>
        /// There are three numbered toggle values, one per focus slot, rather than one value with a
        /// {0} slot. A fourth slot would need a new constant.
        /// </summary>
        public const string SetFocus1ToggleButton = "TemStemFocusTabIdentifiersSetFocus1ToggleButton";
        public const string SetFocus2ToggleButton = "TemStemFocusTabIdentifiersSetFocus2ToggleButton";
        public const string SetFocus3ToggleButton = "TemStemFocusTabIdentifiersSetFocus3ToggleButton";
        public const string FromMicroscopeButton = "TemStemFocusTabIdentifiersFromMicroscopeButton";
        public const string ToMicroscopeButton = "TemStemFocusTabIdentifiersToMicroscopeButton";
    }
}
