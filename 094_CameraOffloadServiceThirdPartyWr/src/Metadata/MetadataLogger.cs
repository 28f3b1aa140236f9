using System.Globalization;
using System.Text;
using CameraOffloadService.Interfaces;
using Core.Shared.Interfaces.Property;

namespace CameraOffloadService.ThirdPartyWrappers.Metadata
{
    /// <summary>
    /// Writes the metadata sent for one entity as a log text: a header line, then one line per
    /// property with its group, name, type and value.
    /// </summary>
    public static class MetadataLogger
    {
        public static string ReportMetadata(EntityType entityType, string entityId, IPropertyValue[] metadata)
        {
            var report = new StringBuilder();
            report.AppendFormat(CultureInfo.InvariantCulture, "Metadata for {0} {1}: {2} properties", entityType, entityId, metadata?.Length ?? 0);

            foreach (var property in metadata ?? new IPropertyValue[0])
            {
                report.AppendLine();
                report.AppendFormat(CultureInfo.InvariantCulture, "\t{0}{1} ({2}) = {3}",
                    string.IsNullOrEmpty(property.Group) ? string.Empty : property.Group + "/",
                    property.Name, property.Type, property.Value);
            }

            return report.ToString();
        }
    }
}
