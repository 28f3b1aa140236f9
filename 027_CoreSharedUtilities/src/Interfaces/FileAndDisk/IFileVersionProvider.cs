/*
 * Declares a lookup that returns a version string for a file name.
 */
namespace Core.Shared.Utilities.Interfaces.FileAndDisk
{
    public interface IFileVersionProvider
    {
        string GetFileVersion(string fileName);
    }
}
