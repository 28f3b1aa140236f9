/*
 * Holds identifier strings for the STEM tile set tab, each "TemStem" plus the class and member
 * names, with no {0} slot. Tiles and overlap are split into separate X and Y values here, whereas
 * TemplateEditIdentifiersStem has one combined XY value for each.
 */
namespace Maps.AutomationIdentifiers.Plugins.Tem.Stem.TileSetProperties
{
    public static class TileSetTabIdentifiers
    {
        public const string TileSetTab = "TemStemTileSetTabIdentifiersTileSetTab";
        public const string NameTextBox = "TemStemTileSetTabIdentifiersNameTextBox";
        public const string TileSetTypeLabel = "TemStemTileSetTabIdentifiersTileSetTypeLabel";
        public const string TilesXTextBox = "TemStemTileSetTabIdentifiersTilesXTextBox";
        public const string TilesYTextBox = "TemStemTileSetTabIdentifiersTilesYTextBox";
        public const string OverlapXTextBox = "TemStemTileSetTabIdentifiersOverlapXTextBox";
        public const string OverlapYTextBox = "TemStemTileSetTabIdentifiersOverlapYTextBox";
        public const string ModeComboBox = "TemStemTileSetTabIdentifiersModeComboBox";
        public const string ScanFieldOfViewTextBox = "TemStemTileSetTabIdentifiersScanFieldOfViewTextBox";
        public const string ResolutionComboBox = "TemStemTileSetTabIdentifiersResolutionComboBox";
        public const string DwellTimeTextBox = "TemStemTileSetTabIdentifiersDwellTimeTextBox";
        public const string ScanRotationTextBox = "TemStemTileSetTabIdentifiersScanRotationTextBox";
        public const string DefaultDetectorComboBox = "TemStemTileSetTabIdentifiersDefaultDetectorComboBox";
        /// <summary>
        /// A single detector check box value with no {0} slot, so every lookup through it uses the
        /// same text.
        /// </summary>
        public const string DetectorCheckBox = "TemStemTileSetTabIdentifiersDetectorCheckBox";
        public const string FromMicroscopeButton = "TemStemTileSetTabIdentifiersFromMicroscopeButton";
        public const string ToMicroscopeButton = "TemStemTileSetTabIdentifiersToMicroscopeButton";
    }
}
