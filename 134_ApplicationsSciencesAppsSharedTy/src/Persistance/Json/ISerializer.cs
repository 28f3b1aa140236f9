/*
 * Writes an object of any type to a file or to a string.
 */
namespace Applications.SciencesAppsShared.Types.Persistance.Json
{
    public interface ISerializer
    {
        void Save<T>(T obj, string filePath);

        string ToString<T>(T obj);
    }
}
