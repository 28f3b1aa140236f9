/*
 * Describes one grid square: its position on the atlas, its positions on tiles, a feature vector,
 * an optional category and two stage positions, one raw and one aligned.
 */
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings;
using System.Collections.Generic;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport
{
    public class GridSquareDto
    {
        public int Id { get; set; }
        public GridSquarePositionDto GridSquarePositionOnAtlas { get; set; }
        public IList<GridSquarePositionsOnTileDto> GridSquarePositionOnTiles { get; set; }
        public double[] FeatureVector { get; set; }
        /// <summary>
        /// Nullable, so a square can carry no category.
        /// </summary>
        public int? Category { get; set; }
        public StagePositionDto StagePosition { get; set; }
        public StagePositionDto AlignedStagePosition { get; set; }
    }
}
