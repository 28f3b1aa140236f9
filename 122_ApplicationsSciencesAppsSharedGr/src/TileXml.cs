using System.Collections.Generic;
using System.Xml.Serialization;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Rendario.Imaging.IO;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// A tile of the atlas as it is kept in XML: its id, stage position, image file and nodes.
    /// </summary>
    public class TileXml : ITile
    {
        public int Id { get; set; }

        public StagePosition StagePosition { get; set; }

        public string ImageFilePath { get; set; }

        [XmlArray("Nodes"), XmlArrayItem("Node")]
        public List<NodeXml> NodeList { get; set; } = new List<NodeXml>();

        IEnumerable<INode> ITile.Nodes => NodeList;

        public MicroscopeImage GetImage()
        {
            if (string.IsNullOrEmpty(ImageFilePath))
            {
                return null;
            }

            return new MicroscopeImage(ImageFileReader.Load(ImageFilePath)) { MicroscopeData = new MicroscopeData { Stage = { Position = StagePosition } } };
        }
    }
}
