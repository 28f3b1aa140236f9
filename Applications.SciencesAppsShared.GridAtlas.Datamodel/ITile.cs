using System.Collections.Generic;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// One image of an atlas, with the nodes (grid squares) found on it.
    /// </summary>
    public interface ITile
    {
        int Id { get; }
        StagePosition StagePosition { get; }
        IEnumerable<INode> Nodes { get; }

        /// <summary>
        /// Loads the tile's image; the caller disposes it. Null when the tile has none.
        /// </summary>
        MicroscopeImage GetImage();
    }
}
