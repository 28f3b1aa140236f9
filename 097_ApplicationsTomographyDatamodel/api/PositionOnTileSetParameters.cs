// Added: where a batch position lies on its tile set, written from its caller (the screens' batch positions data access).
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel
{
    [DataContract]
    public class PositionOnTileSetParameters
    {
        [DataMember]
        public string TileSetName { get; set; }

        [DataMember]
        public double StagePositionX { get; set; }

        [DataMember]
        public double StagePositionY { get; set; }

        [DataMember]
        public double StagePositionZ { get; set; }
    }
}
