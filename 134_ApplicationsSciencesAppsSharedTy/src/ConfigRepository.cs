using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// A module's presets by name, over its configuration: each setting key reads and writes its value in the current
    /// preset (or the one named), and the presets are saved, exported and imported as a whole.
    /// </summary>
    public abstract class ConfigRepository<TSettings> : IConfigRepository where TSettings : class, new()
    {
        /// <summary>
        /// How each setting key reads and writes its value in a preset.
        /// </summary>
        protected abstract IDictionary<string, (Func<TSettings, object> Get, Action<TSettings, object> Set)> Accessors { get; }

        protected readonly IModuleConfigurationService<TSettings> _configuration;

        protected ConfigRepository(IModuleConfigurationService<TSettings> configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public event EventHandler<SettingChangedEventArgs> SettingChanged;

        /// <summary>
        /// Raised when the settings were imported.
        /// </summary>
        public event EventHandler FilterSettingsChanged;

        /// <summary>
        /// The settings of the named preset; null when the configuration holds no such preset.
        /// </summary>
        public TSettings GetSettingsForPreset(string presetName) => _configuration.GetAvailableItems().Contains(presetName) ? _configuration.Get(presetName) : null;

        public T GetMicroscopeSetting<T>(string settingKey) => GetMicroscopeSetting<T>(_configuration.CurrentKey, settingKey);

        public T GetMicroscopeSetting<T>(string presetKey, string settingKey) => (T)GetAccessor(settingKey).Get(_configuration.Get(presetKey));

        public void SetMicroscopeSetting<T>(string settingKey, T value) => SetMicroscopeSetting(_configuration.CurrentKey, settingKey, value);

        public void SetMicroscopeSetting<T>(string presetKey, string settingKey, T value) => SetMicroscopeSetting(new[] { presetKey }, settingKey, value);

        public void SetMicroscopeSetting<T>(IEnumerable<string> presetKeys, string settingKey, T value)
        {
            var accessor = GetAccessor(settingKey);
            foreach (var presetKey in presetKeys)
            {
                accessor.Set(_configuration.Get(presetKey), value);
            }

            OnSettingChanged(settingKey, value);
        }

        protected void OnSettingChanged(string settingKey, object value) => SettingChanged?.Invoke(this, new SettingChangedEventArgs(settingKey, value));

        public bool HasMicroscopeSetting(string settingKey) => HasMicroscopeSetting(_configuration.CurrentKey, settingKey);

        public bool HasMicroscopeSetting(string presetKey, string settingKey) =>
            Accessors.TryGetValue(settingKey, out var accessor) && accessor.Get(_configuration.Get(presetKey)) != null;

        public void Save() => _configuration.Persist();

        public void ExportSettings(string targetPath)
        {
            var presets = _configuration.GetAvailableItems().ToDictionary(name => name, name => _configuration.Get(name));
            File.WriteAllText(targetPath, JsonConvert.SerializeObject(presets, Formatting.Indented));
        }

        /// <summary>
        /// Takes the settings of each preset that the file and this configuration both hold.
        /// </summary>
        public virtual void ImportSettings(string sourcePath)
        {
            var presets = JsonConvert.DeserializeObject<Dictionary<string, JObject>>(File.ReadAllText(sourcePath));
            foreach (var preset in presets.Where(p => _configuration.GetAvailableItems().Contains(p.Key)))
            {
                JsonConvert.PopulateObject(preset.Value.ToString(), _configuration.Get(preset.Key));
            }

            FilterSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        private (Func<TSettings, object> Get, Action<TSettings, object> Set) GetAccessor(string settingKey)
        {
            if (settingKey == null || !Accessors.TryGetValue(settingKey, out var accessor))
            {
                throw new KeyNotFoundException($"Unknown setting '{settingKey}'");
            }

            return accessor;
        }
    }
}
