using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel
{
    /// <summary>
    /// An exposure area of a batch position, beside its primary one.
    /// </summary>
    [DataContract]
    public class ExposureTemplateAreaParameters : TemplateAreaParameters, IExposureTemplateAreaParameters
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
        public string Name { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public double Defocus { get; set; }
    }
}
