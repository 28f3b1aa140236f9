namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Microscope settings kept per preset.
    /// </summary>
    public interface IMicroscopeConfigRepository : IConfigRepository
    {
        /// <summary>
        /// Raised with the key of the preset that has become the current one.
        /// </summary>
        event System.EventHandler<string> CurrentPresetChanged;

        /// <summary>
        /// Raised when the presets have been replaced, by an import.
        /// </summary>
        event System.EventHandler PresetsChanged;

        string GetCurrentPreset();

        /// <summary>
        /// Tells that a setting of the camera's specific input has been changed in place.
        /// </summary>
        void RaiseCameraSpecificSettingChanged(string settingKey);

        /// <summary>
        /// The presets by key, with their display names.
        /// </summary>
        System.Collections.Generic.IDictionary<string, string> GetAvailablePresets();
        /// <summary>
        /// The settings of the preset with the given key; null when there is no such preset.
        /// </summary>
        Rendario.Applications.Common.Services.MicroscopeSettings GetSettingsForPreset(string presetKey);
    }
}
