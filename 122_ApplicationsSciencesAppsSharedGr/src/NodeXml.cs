using Applications.SciencesAppsShared.GridAtlas.Datamodel;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
    /// <summary>
    /// A node of a tile in a session file.
    /// </summary>
    public class NodeXml : INode
    {
    }
}
