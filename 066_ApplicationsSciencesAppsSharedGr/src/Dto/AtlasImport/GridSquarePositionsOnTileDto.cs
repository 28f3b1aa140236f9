/*
 * Pairs a tile id with a grid square's position on that tile.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    public class GridSquarePositionsOnTileDto
    {
        public int TileId { get; set; }
        public GridSquarePositionDto PositionOnTile { get; set; }
    }
}
