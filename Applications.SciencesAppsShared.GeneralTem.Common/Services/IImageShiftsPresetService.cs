using System.Collections.Generic;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.Common.Services
{
    /// <summary>
    /// The presets of an image shift calibration: the selected preset is calibrated against the reference preset.
    /// </summary>
    public interface IImageShiftsPresetService
    {
        string SelectedImageShiftsPreset { get; set; }

        /// <summary>
        /// The reference preset's settings, then the selected preset's.
        /// </summary>
        IEnumerable<MicroscopeSettings> CalibrateImageShiftsSettingList { get; }
    }
}
