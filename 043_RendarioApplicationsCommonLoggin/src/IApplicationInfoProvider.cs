/*
 * Exposes the current process and directory names plus regular and developer log folder paths.
 */
namespace Rendario.Applications.Common.Logging {
    public interface IApplicationInfoProvider {
        string GetCurrentApplicationProcessName();
        string GetCurrentApplicationDirectoryName();
        string GetApplicationLogFolderPath();
        string GetApplicationDevLogFolderPath();
    }
}
