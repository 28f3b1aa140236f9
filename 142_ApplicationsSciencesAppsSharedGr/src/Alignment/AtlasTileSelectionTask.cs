/*
 * Chooses the atlas tile to align on. When the atlas already holds an alignment tile id, Execute
 * reuses that tile. Otherwise GetBestTile scores every tile image, keeps those with at least 80%
 * of the strongest structure, picks the one nearest the stage centre and stores its id on the
 * atlas, so later runs reuse it.
 */
using System.Collections.Concurrent;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.GridAtlas.Datamodel.Alignment;
using Applications.SciencesAppsShared.Tasks.Helpers;
using Applications.SciencesAppsShared.Types;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment
{
    public class AtlasTileSelectionTask : IAtlasTileSelectionTask
    {
        /// <summary>
        /// Fraction of the best tile's structure strength a tile needs to remain a candidate.
        /// </summary>
        public const double TileStructureLimit = 0.8;

        public IAtlas Atlas { get; set; }
        public ITile Tile { get; private set; }

        public void Execute()
        {
            if (Atlas == null)
            {
                throw new TaskFailedException("No input Atlas");
            }

            if (Atlas.AlignmentTileId.HasValue)
            {
                // Tile is null when no tile has that id, and this branch does not check for an
                // image.
                Tile = Atlas.Tiles.FirstOrDefault(x => x.Id == Atlas.AlignmentTileId.Value);
            }
            else
            {
                // Throws when the tile list is null or no tile has an image.
                if (Atlas.Tiles is null || Atlas.Tiles.All(x => x.GetImage()?.RawImage == null))
                {
                    throw new TaskFailedException("Atlas has no tile images");
                }

                Tile = GetBestTile(Atlas);
            }
        }

        private ITile GetBestTile(IAtlas atlas)
        {
            // A ConcurrentBag is used because the tiles are scored in parallel.
            var bag = new ConcurrentBag<TileQualityInformation>();
            atlas.Tiles.SafeParallelForEach(tile =>
            {
                // Each tile image is disposed after scoring, and tiles without an image are
                // skipped.
                using var image = tile.GetImage();
                if (image?.RawImage != null)
                {
                    var averageLogMagnitude = GetAverageLogMagnitude(image.RawImage);
                    var distanceFromStageCenter = AlignmentImageEvaluationHelper.DistanceFromStageCenter(tile.StagePosition);
                    var qualityInformation = new TileQualityInformation
                    {
                        DistanceFromStageCenter = distanceFromStageCenter,
                        Tile = tile,
                        ImageStructureStrength = averageLogMagnitude
                    };
                    bag.Add(qualityInformation);
                }
            });

            var maxStrength = bag.OrderByDescending(x => x.ImageStructureStrength).First().ImageStructureStrength;
            var strengthThreshold = maxStrength * TileStructureLimit;

            // With strengths 10, 8.5 and 7, the threshold is 8, so the tile nearer the stage
            // centre among the first two wins.
            var sortedBagWithStructureAboveThreshold = bag.Where(x => x.ImageStructureStrength >= strengthThreshold).OrderBy(x => x.DistanceFromStageCenter);
            var bestTile = sortedBagWithStructureAboveThreshold.First().Tile;
            // Writes the choice back to the atlas, so the next Execute takes the reuse branch.
            Atlas.AlignmentTileId = bestTile.Id;
            return bestTile;
        }

        /// <summary>
        /// Virtual so that a subclass can replace the scoring.
        /// </summary>
        protected virtual double GetAverageLogMagnitude(RawImage image)
        {
            return AlignmentImageEvaluationHelper.GetAverageLogMagnitude(image);
        }
    }
}
