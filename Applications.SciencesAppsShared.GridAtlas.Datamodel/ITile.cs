using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// One image of an atlas, with the nodes (grid squares) found on it.
    /// </summary>
    public interface ITile
    {
        IEnumerable<INode> Nodes { get; }
    }
}
