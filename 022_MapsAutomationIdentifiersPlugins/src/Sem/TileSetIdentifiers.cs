/*
 * Holds the identifier strings for the SEM tile set elements as const fields, each the text "Sem"
 * followed by the class and member names. Blank lines split them into groups, each led by a
 * ...Control entry where one exists. None has a {0} slot, so each value is used exactly as
 * written.
 */
namespace Maps.AutomationIdentifiers.Plugins.Sem
{
    public static class TileSetIdentifiers
    {
        public const string BeamTypeControl = "SemTileSetIdentifiersBeamTypeControl";
        public const string AcquisitionTypeComboBox = "SemTileSetIdentifiersAcquisitionTypeComboBox";

        public const string TileSetControl = "SemTileSetIdentifiersTileSetControl";
        public const string NameTextBox = "SemTileSetIdentifiersNameTextBox";
        public const string FramesCheckBox = "SemTileSetIdentifiersFramesCheckBox";
        /// <summary>
        /// Differs from SettingsIdentifiers.FramesTextBox in its class part and has no {0} slot, so
        /// it names one element and needs no formatting.
        /// </summary>
        public const string FramesTextBox = "SemTileSetIdentifiersFramesTextBox";
        public const string FromMicroscopeButton = "SemTileSetIdentifiersFromMicroscopeButton";
        public const string ToMicroscopeButton = "SemTileSetIdentifiersToMicroscopeButton";

        public const string TileSetDimensionsControl = "SemTileSetIdentifiersTileSetDimensionsControl";
        public const string TilesXYRadioButton = "SemTileSetIdentifiersTilesXYRadioButton";
        public const string ColumnsTextBox = "SemTileSetIdentifiersColumnsTextBox";
        public const string RowsTextBox = "SemTileSetIdentifiersRowsTextBox";
        public const string HFWRadioButton = "SemTileSetIdentifiersHFWRadioButton";
        public const string HFWTextBox = "SemTileSetIdentifiersHFWTextBox";
        public const string TotalHFWRadioButton = "SemTileSetIdentifiersTotalHFWRadioButton";
        public const string TotalHFWTextBox = "SemTileSetIdentifiersTotalHFWTextBox";

        /// <summary>
        /// Used without formatting, unlike the SettingsIdentifiers resolutions value, which takes
        /// an index.
        /// </summary>
        public const string ResolutionsComboBox = "SemTileSetIdentifiersResolutionsComboBox";
        public const string PixelSizeTextBox = "SemTileSetIdentifiersPixelSizeTextBox";

        public const string TileSetDwellTimeControl = "SemTileSetIdentifiersTileSetDwellTimeControl";
        public const string DwellTimeComboBox = "SemTileSetIdentifiersDwellTimeComboBox";
    }
}
