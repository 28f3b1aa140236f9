namespace Maps.AutomationIdentifiers.Plugins.Velox
{
    /// <summary>
    /// Identifiers for Velox Setup controls.
    /// </summary>
    public static class SetupTabIdentifiers
    {
        /// <summary>
        /// Id for the SetupTabControl.
        /// </summary>
        public const string SetupTabControl = "VeloxSetupTabIdentifiersSetupTabControl";

        /// <summary>
        /// Id for the EdsAcquisitionCheckBox.
        /// </summary>
        public const string EdsAcquisitionCheckBox = "VeloxSetupTabIdentifiersEdsAcquisitionCheckBox";
    }
}
