using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// An exposure area of a batch position, beside its primary one. It holds its own offset rather
    /// than deriving from TemplateAreaParameters: a base contract's members are written first, out
    /// of the order in which the file's readers take them.
    /// </summary>
    [DataContract(Namespace = BatchPositionsList.ContractNamespace)]
    public class ExposureTemplateAreaParameters : IExposureTemplateAreaParameters
    {
        public ExposureTemplateAreaParameters()
        {
        }

        public ExposureTemplateAreaParameters(IExposureTemplateAreaParameters other)
        {
            PositionX = other.PositionX;
            PositionY = other.PositionY;
            Name = other.Name;
            Comment = other.Comment;
            Defocus = other.Defocus;
        }

        [DataMember]
        public double? PositionX { get; set; }

        [DataMember]
        public double? PositionY { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public double Defocus { get; set; }
    }
}
