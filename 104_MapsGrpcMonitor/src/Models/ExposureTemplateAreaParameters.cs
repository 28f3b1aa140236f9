/*
 * Data contract for an extra exposure area of a batch position, which
 * TomoToGrpcParametersConverter turns into the gRPC exposure area type.
 */
using System.Runtime.Serialization;

namespace Maps.Grpc.Monitor.Models
{
    [DataContract(Name = DataContractConstants.ExposureTemplateAreaParameters, Namespace = DataContractConstants.BatchPositionsListNamespace)]
    public class ExposureTemplateAreaParameters : IExtensibleDataObject
    {
        [DataMember]
        public double? PositionX { get; set; }

        [DataMember]
        public double? PositionY { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public double? Defocus { get; set; }

        /// <summary>
        /// This property is fixed to the exposure area type and is not a DataMember, so it is
        /// neither read from the file nor copied by the converter.
        /// </summary>
        public TemplateAreaTypeCommon TemplateAreaType
        {
            get
            {
                return TemplateAreaTypeCommon.T_ExposureArea;
            }
        }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
