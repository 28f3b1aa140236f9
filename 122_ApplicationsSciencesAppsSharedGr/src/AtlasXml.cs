using System.Collections.Generic;
using System.Xml.Serialization;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// The atlas of a session file: its imaging mode and its tiles.
    /// </summary>
    public class AtlasXml : IAtlas
    {
        public bool IsStem { get; set; }

        [XmlArray("Tiles"), XmlArrayItem("Tile")]
        public List<TileXml> TileList { get; set; } = new List<TileXml>();

        IEnumerable<ITile> IAtlas.Tiles => TileList;
    }
}
