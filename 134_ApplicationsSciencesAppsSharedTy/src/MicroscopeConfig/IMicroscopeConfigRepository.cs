using System;

namespace Applications.SciencesAppsShared.Types.MicroscopeConfig
{
    /// <summary>
    /// Microscope settings kept per preset.
    /// </summary>
    public interface IMicroscopeConfigRepository
    {
        /// <summary>
        /// Raised when a setting is set.
        /// </summary>
        event EventHandler<SettingChangedEventArgs> SettingChanged;

        string GetCurrentPreset();

        T GetMicroscopeSetting<T>(string presetName, string settingKey);
    }
}
