/*
 * Converts a module's session configuration and reports the result as a bool.
 */
namespace Applications.SciencesAppsShared.Types.Sessions
{
    public interface IModuleSessionConfigurationConverter
    {
        bool Convert();
    }
}
