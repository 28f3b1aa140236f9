/*
 * Provides identifier strings for the TEM/EFTEM focus tab, each "TemTemEftem" plus the class and
 * member names. It mirrors the STEM FocusTabIdentifiers in its buttons and toggles. Instead of
 * intensity lens and focus fields, it has nominal defocus and a single focus field.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.TemEftem.TileSetProperties
{
    public static class FocusTabIdentifiers
    {
        public const string FocusTab = "TemTemEftemFocusTabIdentifiersFocusTab";
        public const string FocusMethodComboBox = "TemTemEftemFocusTabIdentifiersFocusMethodComboBox";
        public const string NominalDefocusTextBox = "TemTemEftemFocusTabIdentifiersNominalDefocusTextBox";
        public const string ObjectiveLensTextBox = "TemTemEftemFocusTabIdentifiersObjectiveLensTextBox";
        public const string FocusTextBox = "TemTemEftemFocusTabIdentifiersFocusTextBox";
        public const string StageZTextBox = "TemTemEftemFocusTabIdentifiersStageZTextBox";
        public const string GetButton = "TemTemEftemFocusTabIdentifiersGetButton";
        /// <summary>
        /// Numbered toggles, one constant per focus slot, as in the STEM focus tab.
        /// </summary>
        public const string SetFocus1ToggleButton = "TemTemEftemFocusTabIdentifiersSetFocus1ToggleButton";
        public const string SetFocus2ToggleButton = "TemTemEftemFocusTabIdentifiersSetFocus2ToggleButton";
        public const string SetFocus3ToggleButton = "TemTemEftemFocusTabIdentifiersSetFocus3ToggleButton";
        public const string FromMicroscopeButton = "TemTemEftemFocusTabIdentifiersFromMicroscopeButton";
        public const string ToMicroscopeButton = "TemTemEftemFocusTabIdentifiersToMicroscopeButton";
    }
}
