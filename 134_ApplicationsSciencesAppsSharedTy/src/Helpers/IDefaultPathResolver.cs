/*
 * Supplies the default storage path as a single read-only string.
 */
namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IDefaultPathResolver
    {
        string DefaultStoragePath { get; }
    }
}
