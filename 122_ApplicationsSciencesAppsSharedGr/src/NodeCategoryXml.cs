using Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// A node category of an atlas as it is kept in XML.
    /// </summary>
    public class NodeCategoryXml : INodeCategory
    {
        public int CategoryId { get; set; }

        public int NrOfNodes { get; set; }

        public bool IsSelected { get; set; }
    }
}
