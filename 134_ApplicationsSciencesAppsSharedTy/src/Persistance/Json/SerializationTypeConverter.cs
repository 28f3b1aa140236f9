using Newtonsoft.Json;

namespace Applications.SciencesAppsShared.Types.Persistance.Json
{
    /// <summary>
    /// A JSON converter that a serializer is handed to read or write a type in its own form.
    /// </summary>
    public abstract class SerializationTypeConverter : JsonConverter
    {
    }
}
