/*
 * Defines one constant string, LogOriginator, for this service's namespace.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Service
{
    public static class LogConstants
    {
        public const string LogOriginator = "GridAtlas.Service";
    }
}
