// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>Settling times of one stage axis by the distance it moved.</summary>
    [Serializable]
    public class StageAxisSettlingTimes : ValueChangeSettlingTimes
    {
        [XmlAttribute]
        public StageAxisMask Axis { get; set; }
    }
}
