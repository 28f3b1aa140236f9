using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// A node of an atlas tile: a grid square found on the tile.
    /// </summary>
    public interface INode
    {
        int Id { get; }
        NodePosition PositionOnTheAtlas { get; }
        StagePosition StagePosition { get; }

        /// <summary>
        /// The stage position once the atlas alignment is applied.
        /// </summary>
        StagePosition AlignedStagePosition { get; set; }

        /// <summary>
        /// Where the node lies on the tile's image, or null when it is not on that tile.
        /// </summary>
        NodePosition? GetPositionOnTheTile(ITile tile);
    }
}
