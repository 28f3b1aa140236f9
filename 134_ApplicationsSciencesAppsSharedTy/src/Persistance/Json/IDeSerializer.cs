/*
 * Reads an object of a caller-chosen type from a file or a string, accepting any number of type
 * converters.
 */
namespace Applications.SciencesAppsShared.Types.Persistance.Json
{
    public interface IDeSerializer
    {
        T Load<T>(string filePath, params SerializationTypeConverter[] converters);

        T FromString<T>(string stringSerializedObject, params SerializationTypeConverter[] converters);
    }
}
