using System;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// The stored image filter presets and the one in use.
    /// </summary>
    public interface IImageFiltersPresetService
    {
        event EventHandler PresetChanged;

        string SelectedImageFiltersPreset { get; set; }

        IDictionary<string, string> ImageFiltersPresets();
    }
}
