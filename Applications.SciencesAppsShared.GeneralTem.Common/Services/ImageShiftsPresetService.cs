using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.Common.Services
{
    /// <summary>
    /// The image shift calibration presets of the program's preset repository: the first preset it lists is the
    /// reference (the lowest magnification one); the preset to calibrate is one of the others, the second by default.
    /// The settings are the repository's own, so a calibration stored in them is saved with the repository.
    /// </summary>
    public class ImageShiftsPresetService : IImageShiftsPresetService
    {
        private readonly IMicroscopeConfigRepository _repository;
        private string _selected;

        public ImageShiftsPresetService(IMicroscopeConfigRepository repository)
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        public string SelectedImageShiftsPreset
        {
            get => _selected ?? _repository.GetAvailablePresets().Keys.Skip(1).FirstOrDefault();
            set => _selected = value;
        }

        public IEnumerable<MicroscopeSettings> CalibrateImageShiftsSettingList
        {
            get
            {
                var reference = _repository.GetAvailablePresets().Keys.FirstOrDefault();
                var selected = SelectedImageShiftsPreset;
                if (reference == null || selected == null || selected == reference)
                {
                    return Enumerable.Empty<MicroscopeSettings>();
                }

                return new[] { _repository.GetSettingsForPreset(reference), _repository.GetSettingsForPreset(selected) };
            }
        }
    }
}
