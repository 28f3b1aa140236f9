/*
 * Stores typed microscope settings by string key, either globally or under a preset, and announces
 * changes through SettingChanged. It can save, export the configuration to a file and import it
 * back.
 */
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types
{
    public interface IConfigRepository
    {
        event EventHandler<SettingChangedEventArgs> SettingChanged;
        /// <summary>
        /// The caller picks the type T that the stored value is read as.
        /// </summary>
        T GetMicroscopeSetting<T>(string settingKey);
        T GetMicroscopeSetting<T>(string presetKey, string settingKey);
        void SetMicroscopeSetting<T>(string settingKey, T value);
        void SetMicroscopeSetting<T>(string presetKey, string settingKey, T value);
        /// <summary>
        /// Sets the same value under one key for every preset in the list.
        /// </summary>
        void SetMicroscopeSetting<T>(IEnumerable<string> presetKeys, string settingKey, T value);
        bool HasMicroscopeSetting(string settingKey);
        bool HasMicroscopeSetting(string presetKey, string settingKey);

        void Save();

        /// <summary>
        /// Exports this instance of serialized configuration into 'targetPath' JSON file.
        /// </summary>
        void ExportSettings(string targetPath);

        /// <summary>
        /// Counterpart of ExportSettings: reads the configuration from sourcePath.
        /// </summary>
        void ImportSettings(string sourcePath);            
    }
}
