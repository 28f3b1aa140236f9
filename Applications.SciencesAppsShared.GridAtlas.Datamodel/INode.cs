namespace Applications.SciencesAppsShared.GridAtlas.Datamodel
{
    /// <summary>
    /// A node of an atlas tile: a grid square found on the tile.
    /// </summary>
    public interface INode
    {
    }
}
