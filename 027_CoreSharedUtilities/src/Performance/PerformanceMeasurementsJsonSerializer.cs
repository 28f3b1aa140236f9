/*
 * Reads and writes a PerformanceMeasurements set as JSON files, turning every failure into a
 * result value rather than an exception.
 */
using System.IO;
using Core.Shared.Utilities.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Core.Shared.Utilities.Performance
{
    public static class PerformanceMeasurementsJsonSerializer
    {
        public static PerformanceMeasurements Load(string fileName)
        {
            // The result stays null when the file is absent or when reading or parsing throws, so
            // callers must handle a null result.
            PerformanceMeasurements performanceMeasurements = null;
            try
            {
                if (File.Exists(fileName))
                {
                    performanceMeasurements = JsonConvert.DeserializeObject<PerformanceMeasurements>(File.ReadAllText(fileName));
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }

            return performanceMeasurements;
        }

        public static (bool IsSaved, string FileName) Save(this PerformanceMeasurements performanceMeasurements, string fileName = null)
        {
            var isSaved = true;

            if (fileName == null)
            {
                // Without a name, the generated file name is resolved against the current
                // directory.
                fileName = Path.GetFullPath(PerformanceMeasurements.GetFileName(performanceMeasurements));
            }

            try
            {
                var jsonSerializerSettings = new JsonSerializerSettings
                {
                    ContractResolver = new WritablePropertiesOnlyResolver()
                };
                // Enums are written by name rather than by number.
                jsonSerializerSettings.Converters.Add(new StringEnumConverter());
                File.WriteAllText(fileName, JsonConvert.SerializeObject(performanceMeasurements, Formatting.Indented, jsonSerializerSettings));
            }
            catch
            {
                isSaved = false;
            }

            // The file name is returned even on failure, so callers can report where the write was
            // attempted.
            return (isSaved, fileName);
        }

    }
}
