/*
 * Validates microscope settings of one type from the last used settings, a settings file or a
 * dictionary passed in, and returns the same result type for each.
 */
using Rendario.Applications.Common.Services;

using System.Collections.Generic;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IMicroscopeSettingsValidator<T>
        where T : MicroscopeSettings
    {
        MicroscopeSettingsValidationResult ValidateLastUsedSettings();

        MicroscopeSettingsValidationResult ValidateSettingsFromFile(string filePath);

        MicroscopeSettingsValidationResult ValidateSettings(IDictionary<string, T> settings);
    }
}
