/*
 * Receives the list of Json.NET converters that the implementing converter is to use.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Applications.SciencesAppsShared.Types.Persistance.Json
{
    public interface INoTypeConverterJsonConverter
    {
        void SetConverters(IList<JsonConverter> jsonConverters);
    }
}
