/*
 * Finds the presets whose configuration allows I0 measurement and can reset their stored I0 value
 * to zero, saving the configuration afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class I0PresetService : II0PresetService
    {
        public I0PresetService([NotNull] IMicroscopeConfigRepository microscopeConfigRepository)
        {
            this.MicroscopeConfigRepository =
                microscopeConfigRepository ?? throw new ArgumentNullException(nameof(microscopeConfigRepository));
        }

        private IMicroscopeConfigRepository MicroscopeConfigRepository { get; }

        /// <summary>
        /// Keeps only the presets whose OptionsIsI0MeasurementAllowed flag is true, with each
        /// preset's key and value kept.
        /// </summary>
        public IDictionary<string, string> GetI0Presets()
        {
            return this.MicroscopeConfigRepository.GetAvailablePresets()
                .Where(x => this.MicroscopeConfigRepository.GetMicroscopeSetting<bool>(x.Key, MicroscopeConfigPropertyKeys.OptionsIsI0MeasurementAllowed))
                .ToDictionary(x => x.Key, x => x.Value);
        }

        public void DeleteAllI0Measurements()
        {
            // Save runs once, after all presets are cleared, so the changes are written in a
            // single call.
            this.Clear(this.GetI0Presets().Keys);
            this.MicroscopeConfigRepository.Save();
        }

        /// <summary>
        /// A null list means all available presets. Each preset is checked again for the allowed
        /// flag before its I0 value is set to 0.
        /// </summary>
        private void Clear(IEnumerable<string> presets)
        {
            var presetsToClear = presets ?? this.MicroscopeConfigRepository.GetAvailablePresets().Keys;
            foreach (var preset in presetsToClear)
            {
                if (this.MicroscopeConfigRepository.GetMicroscopeSetting<bool>(preset, MicroscopeConfigPropertyKeys.OptionsIsI0MeasurementAllowed))
                {
                    this.MicroscopeConfigRepository.SetMicroscopeSetting(preset, MicroscopeConfigPropertyKeys.DirectCalibrationsI0Value, 0d);
                }
            }
        }
    }
}
