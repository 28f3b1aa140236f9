namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    /// <summary>
    /// Where a grid square lies in an atlas or a tile.
    /// </summary>
    public class GridSquarePositionDto
    {
    }
}
