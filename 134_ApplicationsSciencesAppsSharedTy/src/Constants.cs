/*
 * Holds the originator name that this library's log messages carry.
 */
namespace Applications.SciencesAppsShared.Types
{
    public static class Constants
    {
        public const string LogOriginator = "SciencesAppsShared.Types";
    }
}
