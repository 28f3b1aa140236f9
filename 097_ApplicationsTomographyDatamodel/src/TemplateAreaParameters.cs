using System.Runtime.Serialization;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// A template area of a batch position: its offset from the position, null where the area is not set.
    /// </summary>
    [DataContract(Namespace = BatchPositionsList.ContractNamespace)]
    public class TemplateAreaParameters
    {
        [DataMember]
        public double? PositionX { get; set; }

        [DataMember]
        public double? PositionY { get; set; }

        [DataMember]
        public TemplateAreaTypeCommon TemplateAreaType { get; set; }
    }
}
