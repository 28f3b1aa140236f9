/*
 * Data contract for one batch position, read from the positions XML file by
 * DataContractSerializer. Its contract name and namespace come from DataContractConstants and must
 * match the file. Elements the contract does not know are kept in ExtensionData instead of making
 * the read fail.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Maps.Grpc.Monitor.Models
{
    [DataContract(Name = DataContractConstants.BatchPositionParameters, Namespace = DataContractConstants.BatchPositionsListNamespace)]
    public class BatchPositionParameters : IBatchPositionParameters, IExtensibleDataObject
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public double Defocus { get; set; }
        [DataMember]
        public double StagePositionX { get; set; }
        [DataMember]
        public double StagePositionY { get; set; }
        [DataMember]
        public double StagePositionZ { get; set; }
        [DataMember]
        public double StagePositionA { get; set; }
        [DataMember]
        public BatchPositionStatus BatchPositionStatus { get; set; }
        [DataMember]
        public OperatingMode OperatingMode { get; set; }
        [DataMember]
        public double TiltAxisAngleInDegrees { get; set; }
        /// <summary>
        /// The converter unwraps the four template areas with no null check, so a missing area, or
        /// one without a position, makes the whole import fail.
        /// </summary>
        [DataMember]
        public TemplateAreaParameters ExposureTemplateAreaParameters { get; set; }
        [DataMember]
        public TemplateAreaParameters TrackingTemplateAreaParameters { get; set; }
        [DataMember]
        public TemplateAreaParameters FocusTemplateAreaParameters { get; set; }
        [DataMember]
        public TemplateAreaParameters ConditionTemplateAreaParameters { get; set; }
        [DataMember]
        public bool LowDoseEnabled { get; set; }
        [DataMember]
        public string OverviewImageName { get; set; }
        [DataMember]
        public bool UsePhasePlate { get; set; }
        /// <summary>
        /// This list is null when the file has no such element, and the converter then sends an
        /// empty list.
        /// </summary>
        [DataMember]
        public List<ExposureTemplateAreaParameters> AdditionalExposureTemplateAreas { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
