/*
 * Clones and copies microscope settings, taken either from other settings or from an image, and
 * exposes equality comparers for optics, linked optics, acquisition and whole settings.
 */
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Types.Services
{
    public interface IMicroscopeSettingsCopyService
    {
        ObjectEqualityComparer<Optics> LinkedOpticsComparer { get; }
        ObjectEqualityComparer<Optics> OpticsComparer { get; }
        ObjectEqualityComparer<Acquisition> AcquisitionComparer { get; }
        ObjectEqualityComparer<MicroscopeSettings> SettingsComparer { get; }

        /// <summary>
        /// Returns a new settings object, whereas CopyToMicroscopeSettings writes into a target
        /// that already exists.
        /// </summary>
        MicroscopeSettings CloneMicroscopeSettings(MicroscopeSettings source);

        void CopyToMicroscopeSettings(MicroscopeSettings source, MicroscopeSettings target);
        void CopyToMicroscopeSettings(MicroscopeImage source, MicroscopeSettings target);
    }
}
