namespace Maps.AutomationIdentifiers.Plugins.Tem.TemEftem.TileSetProperties
{
    /// <summary>
    /// Identifiers for TEM TEMEFTEM tile set settings available for automation.
    /// </summary>
    public static class TileSetTabIdentifiers
    {
        /// <summary>
        /// Id for the TileSetTab.
        /// </summary>
        public const string TileSetTab = "TemTemEftemTileSetTabIdentifiersTileSetTab";

        /// <summary>
        /// Id for the NameTextBox.
        /// </summary>
        public const string NameTextBox = "TemTemEftemTileSetTabIdentifiersNameTextBox";

        /// <summary>
        /// Id for the TileSetTypeLabel.
        /// </summary>
        public const string TileSetTypeLabel = "TemTemEftemTileSetTabIdentifiersTileSetTypeLabel";

        /// <summary>
        /// Id for the CameraComboBox.
        /// </summary>
        public const string CameraComboBox = "TemTemEftemTileSetTabIdentifiersCameraComboBox";

        /// <summary>
        /// Id for the TilesXTextBox.
        /// </summary>
        public const string TilesXTextBox = "TemTemEftemTileSetTabIdentifiersTilesXTextBox";

        /// <summary>
        /// Id for the TilesYTextBox.
        /// </summary>
        public const string TilesYTextBox = "TemTemEftemTileSetTabIdentifiersTilesYTextBox";

        /// <summary>
        /// Id for the OverlapXTextBox.
        /// </summary>
        public const string OverlapXTextBox = "TemTemEftemTileSetTabIdentifiersOverlapXTextBox";

        /// <summary>
        /// Id for the OverlapYTextBox.
        /// </summary>
        public const string OverlapYTextBox = "TemTemEftemTileSetTabIdentifiersOverlapYTextBox";

        /// <summary>
        /// Id for the ResolutionComboBox.
        /// </summary>
        public const string ResolutionComboBox = "TemTemEftemTileSetTabIdentifiersResolutionComboBox";

        /// <summary>
        /// Id for the MagnificationComboBox.
        /// </summary>
        public const string MagnificationComboBox = "TemTemEftemTileSetTabIdentifiersMagnificationComboBox";

        /// <summary>
        /// Id for the ExposureTimeTextBox.
        /// </summary>
        public const string ExposureTimeTextBox = "TemTemEftemTileSetTabIdentifiersExposureTimeTextBox";

        /// <summary>
        /// Id for the FromMicroscopeButton.
        /// </summary>
        public const string FromMicroscopeButton = "TemTemEftemTileSetTabIdentifiersFromMicroscopeButton";

        /// <summary>
        /// Id for the ToMicroscopeButton.
        /// </summary>
        public const string ToMicroscopeButton = "TemTemEftemTileSetTabIdentifiersToMicroscopeButton";
    }
}
