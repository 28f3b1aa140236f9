/*
 * Cuts each gridsquare node of an atlas out of the tile image that holds it and pairs it with a
 * mask. Execute checks the atlas first. On the first tile whose image loads, it builds and filters
 * the list of squares, picks one rebinning factor for all of them, and marks the tiles that hold
 * no square so their images are never opened. Each remaining tile image goes to
 * CropAllGridSquares, which crops, rebins and masks that tile's squares in parallel and keeps
 * those with enough pixels.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.GridSquareClustering;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering
{
    public class CropGridsquaresTask : ICropGridsquaresTask
    {
        private readonly ICropDimensionsCalculator dimensionsCalculator;
        private readonly IImageProcessingProxy riplProxy;
        private readonly IGridsquareFilter filter;
        private readonly IGridsquareMaskGenerator maskGenerator;

        private static readonly LogMessage Log = new LogMessage("CropGridsquaresTask", typeof(CropGridsquaresTask));

        /// <summary>
        /// Must be set before Execute; a null atlas, or one whose tiles or nodes are all null,
        /// makes Execute throw TaskFailedException.
        /// </summary>
        public IAtlas Atlas { private get; set; }
        /// <summary>
        /// Execute clears the current list and, on success, swaps in a new one, so a list reference
        /// taken before a run ends up empty rather than showing the new results.
        /// </summary>
        public IList<IGridSquareCropped> Gridsquares { get; private set; } = new List<IGridSquareCropped>();

        public CropGridsquaresTask(IImageProcessingProxy imagingProxy = null, ICropDimensionsCalculator cropDimensionsCalculator = null, IGridsquareMaskGenerator gridsquareMaskGenerator = null, IGridsquareFilter gridsquareFilter = null)
        {
            dimensionsCalculator = cropDimensionsCalculator ?? new CropDimensionsCalculator();
            riplProxy = imagingProxy ?? new ImageProcessingProxy();
            filter = gridsquareFilter ?? new GridsquareFilter();
            maskGenerator = gridsquareMaskGenerator ?? new GridsquareMaskGenerator(riplProxy, null, null);
        }

        public void Execute()
        {
            Log.Developer2.Information("Start cropping gridsquares");
            Gridsquares.Clear();

            if (Atlas?.Tiles == null || Atlas.Tiles.All(t => t == null))
            {
                throw new TaskFailedException("No atlas or tiles defined");
            }

            if (Atlas.Nodes == null || Atlas.Nodes.All(n => n == null))
            {
                throw new TaskFailedException("Atlas does not contain any gridsquares");
            }

            try
            {
                // scaleFactor and gridsquares are set once, from the first tile whose image loads,
                // and reused for every later tile. That image's size is also the tile size used
                // for clip offsets on all tiles.
                var scaleFactor = 1;
                var first = true;
                // Despite the name, tilesToLoad holds ids of tiles to skip, so their images are
                // never opened.
                var tilesToLoad = new int[] {};

                var result = new List<IGridSquareCropped>();
                var gridsquares = new GridsquareToBeCropped[] {};

                foreach (var tile in Atlas.Tiles)
                {
                    if (tile == null || tilesToLoad.Contains(tile.Id))
                    {
                        continue;
                    }

                    // The tile image is disposed once its squares are cropped; each crop is a
                    // separate image made in PerformCropping, so it outlives the tile image.
                    using (var image = tile.GetImage())
                    {
                        if (image?.RawImage == null)
                        {
                            continue;
                        }

                        if (first)
                        {
                            first = false;

                            gridsquares = GetGridSquaresToBeCropped(image.Size);
                            if (!gridsquares.Any())
                            {
                                // No square survived filtering, so Execute ends without error and
                                // Gridsquares stays empty from the Clear above.
                                return;
                            }

                            scaleFactor = CalculateScaleFactor(gridsquares);
                            var tilesToBeLoaded = gridsquares.Select(x => x.TileId).Distinct();
                            // Ids of non-null tiles holding none of the selected squares. The
                            // current tile is still cropped below even if listed here, which just
                            // yields nothing.
                            tilesToLoad = Atlas.Tiles.Where(x => x != null).Select(x => x.Id).Where(x => !tilesToBeLoaded.Contains(x)).ToArray();
                        }

                        var gridsquaresCropped = CropAllGridSquares(tile.Id, image, gridsquares, scaleFactor);
                        result.AddRange(gridsquaresCropped);
                    }
                }

                Gridsquares = result;
                Log.Developer2.Information("Finished cropping gridsquares");
            }
            catch (AggregateException e)
            {
                // Only the first inner exception is logged, but the whole aggregate is passed on
                // inside the TaskFailedException.
                Log.Developer2.Error(string.Format("Could not crop gridsquare: {0}", e.InnerExceptions.First()));
                throw new TaskFailedException("Could not crop gridsquare", e);
            }
            catch (Exception e)
            {
                Log.Developer2.Error(string.Format("Could not crop gridsquare: {0}", e));
                throw new TaskFailedException("Could not crop gridsquare", e);
            }
        }

        /// <summary>
        /// Makes a new image the size of the full bounding box in the tile's encoding and bit
        /// depth. It copies the clipped part of the box from the tile and pastes it at the left and
        /// top offsets, so a square cut by the tile edge keeps its full size and its position
        /// within the box.
        /// </summary>
        protected virtual RawImage PerformCropping(RawImage image, Rectangle boundingBox, Rectangle clippedBoundingBox, Point pastePoint)
        {
            var result = new RawImage(new Size(boundingBox.Width, boundingBox.Height), image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.Write);
            using (var node = riplProxy.Copy(image, clippedBoundingBox))
            {
                riplProxy.Paste(result, node, pastePoint);
            }
            return result;
        }

        /// <summary>
        /// A square whose clipped box has zero or negative width or height is reported as not
        /// croppable and skipped by CropAllGridSquares.
        /// </summary>
        private bool CanBeCropped(IGridsquareToBeCropped square)
        {
            var clippedBoundingBox = dimensionsCalculator.GetNodeBoundingBoxForCropping(square.BoundingBox, square.Offsets);

            var result = clippedBoundingBox.Width > 0 && clippedBoundingBox.Height > 0;
            return result;
        }

        /// <summary>
        /// Lazy sequence: each node goes to the first non-null tile whose node list contains it,
        /// and nodes with no such tile or no position on it are dropped.
        /// </summary>
        private IEnumerable<GridsquareToBeCropped> GetGridsquaresToBeCropped(Size tileImageSize)
        {
            foreach (var node in Atlas.Nodes)
            {
                var tile = Atlas.Tiles.FirstOrDefault(t => t != null && t.Nodes.Contains(node));
                if (tile == null)
                {
                    continue;
                }

                var position = node.GetPositionOnTheTile(tile);
                if (!position.HasValue)
                {
                    continue;
                }

                var boundingBox = dimensionsCalculator.GetBoundingBox(position.Value);
                var offsets = dimensionsCalculator.GetOffsets(tileImageSize, boundingBox);

                yield return new GridsquareToBeCropped(node.Id, boundingBox, offsets, position.Value.Size, position.Value.Rotation, tile.Id);
            }
        }

        private RawImage CropNodeFromImage(RawImage image, GridsquareToBeCropped square)
        {
            var boundingBox = square.BoundingBox;
            var offsets = square.Offsets;
            var pastePoint = new Point(offsets.Left, offsets.Top);
            var clippedBoundingBox = dimensionsCalculator.GetNodeBoundingBoxForCropping(boundingBox, offsets);

            var clippedNode = PerformCropping(image, boundingBox, clippedBoundingBox, pastePoint);
            return clippedNode;
        }

        /// <summary>
        /// Averages each box's shorter side; above 1024 the factor is that average over 512,
        /// truncated, leaving the average shorter side between 512 and 1024. Example: average 1500
        /// gives 2.93, so 2; an average of 1024 or less gives 1. The array must be non-empty, since
        /// Average throws on an empty one.
        /// </summary>
        private int CalculateScaleFactor(GridsquareToBeCropped[] gridsquaresToBeCropped)
        {
            var averageWhRatio = gridsquaresToBeCropped.Average(x => Math.Min(x.BoundingBox.Width, x.BoundingBox.Height));
            if (averageWhRatio > 1024)
            {
                var scaleFactor = (int)(averageWhRatio / 512.0);
                Log.Developer2.Information(string.Format("Scale factor is {0}", scaleFactor));
                return scaleFactor;
            }

            return 1;
        }

        /// <summary>
        /// The filter sees only the basic properties, and its answer is mapped back by node id, so
        /// every square carrying a returned id is kept.
        /// </summary>
        private GridsquareToBeCropped[] GetGridSquaresToBeCropped(Size tileImageSize)
        {
            var allGridsquares = GetGridsquaresToBeCropped(tileImageSize).ToArray();

            var basicGridsquareProperties = allGridsquares.Select(s => s.BasicProperties);
            var filteredGridsquareNodeIds = filter.FilterGridsquares(basicGridsquareProperties).Select(s => s.NodeId).ToArray();
            var filteredGridsquares = allGridsquares.Where(x => filteredGridsquareNodeIds.Contains(x.NodeId)).ToArray();

            Log.Developer2.Information(string.Format("Gridsquares filtered: {0} of {1} selected for cropping", filteredGridsquares.Length, allGridsquares.Length));

            return filteredGridsquares;
        }

        private IGridSquareCropped[] CropAllGridSquares(int tileId, MicroscopeImage tileImage, IEnumerable<GridsquareToBeCropped> gridsquaresToBeCropped, int scaleFactor)
        {
            var bag = new ConcurrentBag<IGridSquareCropped>();

            // Only this tile's squares are processed; results come out of a ConcurrentBag, so
            // their order is not fixed.
            gridsquaresToBeCropped.Where(x => x.TileId == tileId).SafeParallelForEach(node =>
            {
                if (!CanBeCropped(node))
                {
                    Log.Developer2.Information(string.Format("Gridsquare {0} of tile {1} cannot be cropped", node.NodeId, node.TileId));
                    return;
                }

                RawImage croppedNode = null;
                RawImage mask = null;
                try
                {
                    croppedNode = CropNodeFromImage(tileImage.RawImage, node);

                    if (scaleFactor > 1)
                    {
                        // Rebin replaces croppedNode through ref with a reduced image, so the mask
                        // and pixel check below work at that resolution.
                        riplProxy.Rebin(ref croppedNode, scaleFactor);
                    }

                    mask = maskGenerator.GenerateMask(croppedNode, node, scaleFactor);

                    var nodeSize = dimensionsCalculator.CorrectedNodeSize(node.BasicProperties.Size);
                    // The expected node size is divided by the same factor so HasEnoughPixels
                    // compares at the rebinned scale; a factor of 2 turns 800 by 600 into 400 by
                    // 300.
                    var scaleSize = new SizeF(nodeSize.Width / scaleFactor, nodeSize.Height / scaleFactor);
                    if (filter.HasEnoughPixels(mask, scaleSize))
                    {
                        // Both images now belong to the GridSquareCropped; they are disposed here
                        // only when a square is rejected or fails.
                        bag.Add(new GridSquareCropped(croppedNode, mask, node.TileId, node.NodeId));
                        Log.Developer2.Information(string.Format("Cropped gridsquare {0} of tile {1}", node.NodeId, node.TileId));
                    }
                    else
                    {
                        Log.Developer2.Information(string.Format("Gridsquare {0} of tile {1} does not have enough pixels", node.NodeId, node.TileId));
                        croppedNode?.Dispose();
                        mask?.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // One failing square is logged and dropped after freeing its images, so the
                    // other squares on the tile are still cropped.
                    Log.Developer2.Information("Could not crop gridsquare from tile image: " + e.Message);
                    croppedNode?.Dispose();
                    mask?.Dispose();
                }
            });

            return bag.ToArray();
        }
    }
}
