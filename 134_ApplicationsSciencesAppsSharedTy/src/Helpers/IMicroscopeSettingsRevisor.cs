/*
 * Revises the microscope settings held by a module configuration service, for any settings type
 * derived from MicroscopeSettings.
 */
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IMicroscopeSettingsRevisor
    {
        void ReviseSettings<TMicroscopeSettings>(IModuleConfigurationService<TMicroscopeSettings> appDataService)
            where TMicroscopeSettings : MicroscopeSettings;
    }
}
