using System.Collections.Generic;
using System.Xml.Serialization;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// A tile of a session file's atlas, with its nodes.
    /// </summary>
    public class TileXml : ITile
    {
        [XmlArray("Nodes"), XmlArrayItem("Node")]
        public List<NodeXml> NodeList { get; set; } = new List<NodeXml>();

        IEnumerable<INode> ITile.Nodes => NodeList;
    }
}
