namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Microscope settings kept per preset.
    /// </summary>
    public interface IMicroscopeConfigRepository : IConfigRepository
    {
        string GetCurrentPreset();

        /// <summary>
        /// The presets by key, with their display names.
        /// </summary>
        System.Collections.Generic.IDictionary<string, string> GetAvailablePresets();

        /// <summary>
        /// The settings of the preset with the given key.
        /// </summary>
        Rendario.Applications.Common.Services.MicroscopeSettings GetSettingsForPreset(string presetKey);
    }
}
