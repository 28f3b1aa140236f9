using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// The image filter presets by name, over the module's configuration: each setting key reads and writes its value
    /// in the current preset (or the one named), and the presets are saved, exported and imported as a whole.
    /// </summary>
    public class ImageFiltersConfigRepository : IImageFiltersConfigRepository
    {
        private static readonly Dictionary<string, (Func<ImageFiltersSettings, object> Get, Action<ImageFiltersSettings, object> Set)> Accessors =
            new Dictionary<string, (Func<ImageFiltersSettings, object>, Action<ImageFiltersSettings, object>)>
            {
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsRemoveXRays] = (s => s.RemoveXRays, (s, v) => s.RemoveXRays = (bool)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsSuppressPeakAtZero] = (s => s.SuppressPeakAtZero, (s, v) => s.SuppressPeakAtZero = (bool)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddHanningWindow] = (s => s.AddHanningWindow, (s, v) => s.AddHanningWindow = (bool)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsAddMedianFilter] = (s => s.AddMedianFilter, (s, v) => s.AddMedianFilter = (bool)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterRadius] = (s => s.HighPassFilter.Radius, (s, v) => s.HighPassFilter.Radius = (double)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsHighPassFilterSigma] = (s => s.HighPassFilter.Sigma, (s, v) => s.HighPassFilter.Sigma = (double)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterRadius] = (s => s.LowPassFilter.Radius, (s, v) => s.LowPassFilter.Radius = (double)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsLowPassFilterSigma] = (s => s.LowPassFilter.Sigma, (s, v) => s.LowPassFilter.Sigma = (double)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsTapering] = (s => s.Tapering, (s, v) => s.Tapering = (ImageFiltersSettings.TaperWidth)v),
                [MicroscopeConfigPropertyKeys.ImageFiltersSettingsDefaultAssociatedMicroscopeSetting] =
                    (s => s.DefaultAssociatedMicroscopeSetting, (s, v) => s.DefaultAssociatedMicroscopeSetting = (string)v),
            };

        private readonly IModuleConfigurationService<ImageFiltersSettings> _configuration;

        public ImageFiltersConfigRepository(IModuleConfigurationService<ImageFiltersSettings> configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public event EventHandler<SettingChangedEventArgs> SettingChanged;

        public event EventHandler FilterSettingsChanged;

        public ImageFiltersSettings GetSettingsForPreset(string presetName) => _configuration.Get(presetName);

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

            SettingChanged?.Invoke(this, new SettingChangedEventArgs(settingKey, value));
        }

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
        public void ImportSettings(string sourcePath)
        {
            var presets = JsonConvert.DeserializeObject<Dictionary<string, JObject>>(File.ReadAllText(sourcePath));
            foreach (var preset in presets.Where(p => _configuration.GetAvailableItems().Contains(p.Key)))
            {
                JsonConvert.PopulateObject(preset.Value.ToString(), _configuration.Get(preset.Key));
            }

            FilterSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        private static (Func<ImageFiltersSettings, object> Get, Action<ImageFiltersSettings, object> Set) GetAccessor(string settingKey)
        {
            if (settingKey == null || !Accessors.TryGetValue(settingKey, out var accessor))
            {
                throw new KeyNotFoundException($"Unknown image filters setting '{settingKey}'");
            }

            return accessor;
        }
    }
}
