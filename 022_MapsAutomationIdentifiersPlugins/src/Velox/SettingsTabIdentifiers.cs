namespace Maps.AutomationIdentifiers.Plugins.Velox
{
    /// <summary>
    /// Identifiers for Velox Settings controls availabe in Automation.
    /// </summary>
    public static class SettingsTabIdentifiers
    {
        /// <summary>
        /// Id for the VeloxSettingsControl.
        /// </summary>
        public const string VeloxSettingsControl = "VeloxSettingsTabIdentifiersVeloxSettingsControl";

        /// <summary>
        /// Id for the VeloxEnabledCheckbox.
        /// </summary>
        public const string VeloxEnabledCheckbox = "VeloxSettingsTabIdentifiersVeloxEnabledCheckbox";

        /// <summary>
        /// Id for the DefaultAdditiveOpacitySlider.
        /// </summary>
        public const string DefaultAdditiveOpacitySlider = "VeloxSettingsTabIdentifiersDefaultAdditiveOpacitySlider";
    }
}
