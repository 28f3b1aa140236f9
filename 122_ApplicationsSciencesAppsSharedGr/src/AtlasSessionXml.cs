using System;
using System.Xml.Serialization;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.Sessions;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// An atlas session as it is kept in its Atlas.dm file (XML).
    /// </summary>
    [XmlRoot("AtlasSession")]
    public class AtlasSessionXml : Persistable, IAtlasSession
    {
        public AtlasSessionXml()
        {
        }

        /// <summary>
        /// A new session, written through the persistor, with an empty atlas of the given mode.
        /// </summary>
        public AtlasSessionXml(IPersistor persistor, bool isStem) : base(persistor)
        {
            AtlasData = new AtlasXml { IsStem = isStem };
        }

        public string Name { get; set; }

        public string StorageFolder { get; set; }

        public DateTime StartDateTime { get; set; }

        public string Description { get; set; }

        public ImageFileFormat ImageFileFormat { get; set; }

        [XmlElement("Atlas")]
        public AtlasXml AtlasData { get; set; }

        [XmlIgnore]
        public IAtlas Atlas => AtlasData;
    }
}
