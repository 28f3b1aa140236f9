/*
 * Data contract for a tracking, exposure, focus or condition area. PositionX and PositionY are
 * nullable here, but the converter needs both and throws when either is absent.
 */
using System.Runtime.Serialization;

namespace Maps.Grpc.Monitor.Models
{
    [DataContract(Name = DataContractConstants.TemplateAreaParameters, Namespace = DataContractConstants.BatchPositionsListNamespace)]
    public class TemplateAreaParameters : IExtensibleDataObject
    {
        [DataMember]
        public double? PositionX { get; set; }

        [DataMember]
        public double? PositionY { get; set; }

        [DataMember]
        public TemplateAreaTypeCommon TemplateAreaType { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
