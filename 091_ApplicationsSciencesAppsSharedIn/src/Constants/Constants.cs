/*
 * Holds one string constant that names the originator for log entries.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Constants
{
    internal static class Constants
    {
        public const string LogOriginator = "SciencesAppsShared.InfrastructureWpf";
    }
}
