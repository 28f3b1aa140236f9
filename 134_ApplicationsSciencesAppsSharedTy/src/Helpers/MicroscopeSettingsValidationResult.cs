using System.Collections.Generic;
using System.Linq;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// The outcome of checking microscope settings: the unknown cameras and the presets set to a
    /// mode that is not allowed. The settings are valid when there are none of either.
    /// </summary>
    public class MicroscopeSettingsValidationResult
    {
        public MicroscopeSettingsValidationResult(IEnumerable<string> invalidCameraNames, IEnumerable<string> invalidSettingNames)
        {
            InvalidCameraNames = (invalidCameraNames ?? Enumerable.Empty<string>()).ToList();
            InvalidSettingNames = (invalidSettingNames ?? Enumerable.Empty<string>()).ToList();
        }

        public bool Valid => InvalidCameraNames.Count == 0 && InvalidSettingNames.Count == 0;

        public IReadOnlyList<string> InvalidCameraNames { get; }

        public IReadOnlyList<string> InvalidSettingNames { get; }
    }
}
