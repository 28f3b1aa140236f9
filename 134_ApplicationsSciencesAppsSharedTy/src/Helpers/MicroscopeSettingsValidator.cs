/*
 * Builds a name-to-preset dictionary, either from the injected configuration service or from one
 * opened on a file. It then checks each preset's camera against the microscope's camera names and
 * its optics against its optical mode filter. The offending camera names and preset names go into
 * a MicroscopeSettingsValidationResult, which copies them into lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// Checks presets against the microscope: each camera that a preset names must be one the
    /// microscope holds, and each preset's optics must be in a mode that its filter accepts.
    /// </summary>
    public class MicroscopeSettingsValidator<T> : IMicroscopeSettingsValidator<T>
        where T : MicroscopeSettings, new()
    {
        private readonly IModuleConfigurationService<T> _configuration;
        private readonly IMicroscopeService _microscopeService;

        public MicroscopeSettingsValidator(IModuleConfigurationService<T> configuration, IMicroscopeService microscopeService)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
        }

        public MicroscopeSettingsValidationResult ValidateLastUsedSettings()
        {
            return ValidateSettings(ToDictionary(_configuration));
        }

        public MicroscopeSettingsValidationResult ValidateSettingsFromFile(string filePath)
        {
            // Reads the presets through a new configuration service on the file, not through the
            // injected one.
            return ValidateSettings(ToDictionary(new ModuleConfigurationService<T>(filePath)));
        }

        public MicroscopeSettingsValidationResult ValidateSettings(IDictionary<string, T> settings)
        {
            // Camera names are fetched once per call; the set compares them ordinally and
            // case-sensitively.
            var cameras = new HashSet<string>(_microscopeService.GetAvailableCameraDetectorNames(null, MagnificationSeries.Regular));
            // Presets with no camera name pass; an unknown name that several presets use is listed
            // once.
            var invalidCameras = settings.Values
                .Select(s => s.Acquisition?.Camera?.Name)
                .Where(name => !string.IsNullOrEmpty(name) && !cameras.Contains(name))
                .Distinct();
            // A preset lacking optics, a TEM magnification or options is not checked; offenders
            // are listed by their dictionary key.
            var invalidModes = settings
                .Where(s => s.Value.Optics?.TemMagnification != null && s.Value.Options != null &&
                            !OpticalModeHelpers.IsOpticalModeCompatible(s.Value.Optics.TemMagnification.HighMagnificationSubMode, s.Value.Options.OpticalModeFilter))
                .Select(s => s.Key);
            return new MicroscopeSettingsValidationResult(invalidCameras, invalidModes);
        }

        private static IDictionary<string, T> ToDictionary(IModuleConfigurationService<T> configuration)
        {
            // Get is called once per available name; a repeated name would make ToDictionary
            // throw.
            return configuration.GetAvailableItems().ToDictionary(name => name, configuration.Get);
        }
    }
}
