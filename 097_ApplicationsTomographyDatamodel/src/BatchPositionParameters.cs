using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// One position of a batch as the batch positions list file stores it.
    /// </summary>
    [DataContract]
    public class BatchPositionParameters : IBatchPositionParameters
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public double Defocus { get; set; }

        [DataMember]
        public BatchPositionStatus BatchPositionStatus { get; set; }

        [DataMember]
        public TemplateAreaParameters ExposureTemplateAreaParameters { get; set; }

        [DataMember]
        public List<ExposureTemplateAreaParameters> AdditionalExposureTemplateAreas { get; set; }

        IEnumerable<IExposureTemplateAreaParameters> IBatchPositionParameters.AdditionalExposureTemplateAreas => AdditionalExposureTemplateAreas;
    }
}
