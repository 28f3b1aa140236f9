using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types
{
    /// <summary>
    /// The image filter presets by name, over the module's configuration: each setting key reads and writes its value
    /// in the current preset (or the one named), and the presets are saved, exported and imported as a whole. The
    /// screen sets the filters and never saves them, so each change and each import is written to the file at once.
    /// </summary>
    public class ImageFiltersConfigRepository : ConfigRepository<ImageFiltersSettings>, IImageFiltersConfigRepository
    {
        protected override IDictionary<string, (Func<ImageFiltersSettings, object> Get, Action<ImageFiltersSettings, object> Set)> Accessors { get; } =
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

        public ImageFiltersConfigRepository(IModuleConfigurationService<ImageFiltersSettings> configuration) : base(configuration)
        {
            SettingChanged += (s, e) => Save();
            FilterSettingsChanged += (s, e) => Save();
        }
    }
}
