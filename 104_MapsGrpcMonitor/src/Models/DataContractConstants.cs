/*
 * Contract names and the namespace used by the position data contracts; an imported file whose
 * root element name or namespace differs from these fails to deserialize.
 */
namespace Maps.Grpc.Monitor.Models
{
    public class DataContractConstants
    {
        public const string BatchPositionsListNamespace = "Applications.Tomography.BatchPositionsList.Version.1";
        public const string BatchPositionParameters = "BatchPositionParameters";
        public const string TemplateAreaParameters = "TemplateAreaParameters";
        public const string ExposureTemplateAreaParameters = "ExposureTemplateAreaParameters";
        public const string BatchPositionsList = "BatchPositionsList";
    }
}
