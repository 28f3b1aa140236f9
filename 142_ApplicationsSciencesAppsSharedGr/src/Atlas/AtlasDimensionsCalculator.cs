namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    using System;
    using System.Drawing;

    using Applications.SciencesAppsShared.Types.Helpers;
    using Applications.SciencesAppsShared.Types.Extensions;

    using Rendario.Applications.Common.CalibrationsAccess;
    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Services;

    /// <summary> Class to calculate several atlas dimensions, including the needed tile field of view and grid size. </summary>
    public class AtlasDimensionsCalculator
    {
        private const string NoticeTooBigGrid = "The requested grid size was {0}, but only {1} tiles are needed for a full atlas.";

        private const string NoticeTooManyTiles = "The requested total number of tiles was {0}, but only {1} tiles are needed for a full atlas.";

        private static readonly LogMessage Log = new LogMessage("AtlasDimensionsCalculator", typeof(AtlasDimensionsCalculator));

        private readonly ICameraCalibration cameraCalibration;

        private readonly IStatusUpdateService statusUpdateService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AtlasDimensionsCalculator"/> class.
        /// </summary>
        /// <param name="cameraCalibration">Instance to get the camera calibration PixelSizeScaleChain from for the detector used.</param>
        /// <param name="statusUpdateService">An instance of a status update service.</param>
        public AtlasDimensionsCalculator(ICameraCalibration cameraCalibration, IStatusUpdateService statusUpdateService)
        {
            this.cameraCalibration = cameraCalibration ?? throw new ArgumentNullException(nameof(cameraCalibration));
            this.statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        /// <summary>
        /// Calculates and returns the dimensions needed for the atlas run.
        /// </summary>
        /// <param name="requirements">The Atlas requirements.</param>
        /// <returns>An AtlasDimensions instance containing the calculated values.</returns>
        public AtlasDimensions GetAtlasDimensionsForCurrentSettings(AtlasDimensionsRequirements requirements)
        {
            // Logs every input up front, so a wrong result can be traced back to the requirements
            // that produced it.
            Log.Developer2.Information(
                "Calculating Atlas dimensions for: " + $"ReadoutSize={requirements.ReadoutSize}, " +
                $"Binning={requirements.Binning}, " + "CameraName=" + requirements.CameraName + ", " +
                $"MaxMapSize={requirements.MaxMapSizeInPixels}, " + $"MaxLossFraction={requirements.MaximumMapLossFraction}, " +
                $"MinimumOverlap={requirements.MinimumOverlapFraction}, " + $"StageFov={requirements.StageFov}, " +
                $"GridSize={requirements.GridSize}, " + $"TotalNrOfTiles={requirements.TotalNumberOfTiles}");
            // Compute the image size
            SizeF tilePixelSize = this.GetTilePixelSize(requirements.CameraName, requirements.Binning);

            // Get the full calibrated size [um] on the pixel coordinate system
            SizeF tileFov = this.GetTileFov(requirements.ReadoutSize, tilePixelSize);

            SizeF stageFov = requirements.StageFov;

            // This is the coverage-based tile count. The user's grid size or total tile count may
            // only lower it, never raise it.
            Size numberOfTiles = GetNumberOfTilesForFullCoverage(
                stageFov,
                tileFov,
                requirements.MinimumOverlapFraction,
                requirements.MaximumMapLossFraction);

            if (requirements.GridSize != null)
            {
                var gridSize = requirements.GridSize.Value;

                // if gridsize is bigger than we need, we clip it to numberoftiles and warn the user
                if (requirements.GridSize.Value.Width <= numberOfTiles.Width
                    && requirements.GridSize.Value.Height <= numberOfTiles.Height)
                {
                    // The user grid fits in both directions, so it is used unchanged and no notice
                    // is sent.
                    numberOfTiles = gridSize;
                }
                else
                {
                    // Each direction is clamped on its own. For example, a requested 10 x 3 grid
                    // against 6 x 6 needed tiles gives 6 x 3.
                    numberOfTiles = new Size(
                        Math.Min(requirements.GridSize.Value.Width, numberOfTiles.Width),
                        Math.Min(requirements.GridSize.Value.Height, numberOfTiles.Height));
                    this.statusUpdateService.ReportStatus(
                        string.Format(
                            NoticeTooBigGrid,
                            PrettyString(requirements.GridSize.Value),
                            PrettyString(numberOfTiles)));
                }
            }
            else if (requirements.TotalNumberOfTiles != null)
            {
                // The user set the total number of tiles. Optimize the grid size this leads too, while keeping full coverage in mind.
                Size gridFor = this.GetNumberOfTiles(requirements.TotalNumberOfTiles.Value);
                // Check if the gridsize gleaned from the total number of tiles is not bigger than required.
                // Otherwise we notify the user.
                if (gridFor.Width <= numberOfTiles.Width && gridFor.Height <= numberOfTiles.Height)
                {
                    // The square grid is used only if it fits in both directions. Otherwise the
                    // coverage-based count stays and only a notice is sent.
                    numberOfTiles = gridFor;
                }
                else
                {
                    this.statusUpdateService.ReportStatus(
                        string.Format(NoticeTooManyTiles, requirements.TotalNumberOfTiles.Value, PrettyString(numberOfTiles)));
                }
            }

            // The overlap is recomputed because the tile count may have been rounded or clamped.
            // The minimum overlap fraction is only the starting value.
            SizeF overlapInPixels = this.UpdateOverlap(requirements.MinimumOverlapFraction, numberOfTiles, tileFov, stageFov);

            SizeF mapFov = this.UpdateMapFov(stageFov, numberOfTiles, overlapInPixels, tileFov);

            // get the full size of the final tile set
            Size tileSetSizeInPixels = this.GetTileSetFullSizeInPixels(mapFov, tilePixelSize);

            // if necessery, update the size of the final assembled map
            Size mapSize = this.GetMapSize(tileSetSizeInPixels, requirements.MaxMapSizeInPixels);

            // This must be computed after GetMapSize, because it divides by the map size. A zero
            // map dimension would give an infinite factor.
            float shrinkFactor = this.GetShrinkFactor(tileSetSizeInPixels, mapSize);

            // calculate the overlap in pixels for GridNode position correction
            SizeF overlapInPix = this.GetTileOverlapInPixels(requirements.ReadoutSize, overlapInPixels);

            Log.Developer2.Information(
                "Calculated Atlas dimensions: " + $"TilePixelSize={tilePixelSize}, " + $"TileFov={tileFov}, " +
                $"NumberOfTiles={numberOfTiles}, " + $"OverlapInPixels={overlapInPix}, " + $"ShrinkFactor={shrinkFactor}, " +
                $"MapFov={mapFov}, " + $"MapSize={mapSize}, " + $"FullSizeInPixels={tileSetSizeInPixels}");
            return new AtlasDimensions(
                requirements,
                tilePixelSize,
                tileFov,
                numberOfTiles,
                overlapInPix,
                shrinkFactor,
                mapFov,
                mapSize,
                tileSetSizeInPixels);
        }

        /// <summary> Copies the current microscope context and sets the camera name. </summary>
        protected virtual MicroscopeImagingContext GetContextWithCurrentDetectorName(string cameraName)
        {
            // The current context is fetched and its camera name overridden. This method is
            // virtual so the context lookup can be replaced.
            var context = MicroscopeImagingContext.GetCurrentContext(false);
            context.CameraName = cameraName;
            return context;
        }

        /// <summary> Gets the size of one camera image pixel for the current context. </summary>
        /// <param name="cameraName">The name of the camera for which to get the tile size</param>
        /// <param name="binning"> The current image binning </param>
        /// <returns> Physical size of one image pixel in pixel. </returns>
        protected SizeF GetTilePixelSize(string cameraName, Point binning)
        {
            MicroscopeImagingContext context = this.GetContextWithCurrentDetectorName(cameraName);
            SizeF tileImagePixelSize = this.cameraCalibration.GetPhysicalPixelSize(context);
            // A product of zero means either dimension is zero. Continuing would give a zero tile
            // FOV and divide by zero later.
            if (tileImagePixelSize.Width * tileImagePixelSize.Height == 0f)
            {
                throw new InvalidOperationException(
                    "The image pixel size is zero. Please ensure that all calibrations are correct");
            }

            // The calibrated pixel size is adjusted for the requested binning.
            return BinningHelper.RevertBinning(tileImagePixelSize, binning);
        }

        /// <summary> Gets the size of one camera image (tile) in physical units (on pixel coordinate system). </summary>
        protected SizeF GetTileFov(Size readoutSize, SizeF tilePixelSize)
        {
            // For example, a readout of 4096 x 4096 with 0.5 um pixels gives a 2048 x 2048 um
            // tile.
            return new SizeF(readoutSize.Width * tilePixelSize.Width, readoutSize.Height * tilePixelSize.Height);
        }

        /// <summary> Gets the size of the final atlas image in pixels. </summary>
        protected Size GetTileSetFullSizeInPixels(SizeF mapFov, SizeF tilePixelSize)
        {
            // The FOV is divided by the pixel size and rounded to the nearest pixel by adding 0.5
            // before truncating. This is valid only for positive values.
            return new Size(
                (int)((mapFov.Width / tilePixelSize.Width) + 0.5),
                (int)((mapFov.Height / tilePixelSize.Height) + 0.5));
        }

        /// <summary>
        /// Considers the limitations on the map size that come from the nature of the underlying/presentation framework and returns the updated size.
        /// </summary>
        /// <param name="tileSetSizeInPixels"> The full tile set size in pixels. </param>
        /// <param name="maxMapSize"> Maximum size of the map image in pixels. </param>
        /// <returns> The/An approximate size of the tile set that respects the defined limit. </returns>
        protected Size GetMapSize(Size tileSetSizeInPixels, Size maxMapSize)
        {
            // Check if map is smaller than the maximum allowed size
            if (tileSetSizeInPixels.Width < maxMapSize.Width && tileSetSizeInPixels.Height < maxMapSize.Height)
            {
                // Nothing will be corrected
                return tileSetSizeInPixels;
            }

            // Calculate the scaling factor (smaller is taken)
            float factor = Math.Min(
                (float)maxMapSize.Width / (float)tileSetSizeInPixels.Width,
                (float)maxMapSize.Height / (float)tileSetSizeInPixels.Height);

            // Calculate map size
            return new Size((int)((tileSetSizeInPixels.Width * factor) + 0.5), (int)((tileSetSizeInPixels.Height * factor) + 0.5));
        }

        /// <summary> Gets the final shrink factor. </summary>
        protected float GetShrinkFactor(Size tileSetSizeInPixels, Size mapSizeInPixels)
        {
            // No error checking conducted
            return Math.Max(
                (float)tileSetSizeInPixels.Width / (float)mapSizeInPixels.Width,
                (float)tileSetSizeInPixels.Height / (float)mapSizeInPixels.Height);
        }

        /// <summary> Gets the final overlap in pixels. </summary>
        protected SizeF GetTileOverlapInPixels(Size readoutSize, SizeF overlapFraction)
        {
            return new SizeF(overlapFraction.Width * readoutSize.Width, overlapFraction.Height * readoutSize.Height);
        }

        /// <summary> Calculates and returns the size needed for the atlas map. </summary>
        /// <param name = "mapFov"> Size of the current FOV. </param>
        /// <param name = "tileFov"> Size of single field-of-view tile (image). </param>
        /// <param name="minimumOverlapFraction"> The minimum overlap in x and y direction expressed as a fraction (value between 0 and 1). </param>
        /// <param name="maximumMapLossFraction"> The maximum map loss in x and y direction expressed as a fraction (value between 0 and 1). </param>
        /// <returns> The/An approximate size of the new tile set that respects the overlap and associated variables. </returns>
        protected Size GetNumberOfTilesForFullCoverage(
            SizeF mapFov,
            SizeF tileFov,
            SizeF minimumOverlapFraction,
            SizeF maximumMapLossFraction)
        {
            // If the stage FOV fits in one tile in both directions, a 1 x 1 grid is returned. A
            // direction that fits in one tile otherwise gets one tile.
            if (mapFov.Width <= tileFov.Width && mapFov.Height <= tileFov.Height)
            {
                // Only one image needed
                return new Size(1, 1);
            }

            // Calculate the number of tiles needed
            float numberOfTilesXFull = 1f + ((mapFov.Width - tileFov.Width) / (tileFov.Width * (1f - minimumOverlapFraction.Width)));
            // This is 1 + (map - tile) / step, where step = tile * (1 - overlap). For example, map
            // 100, tile 20 and overlap 0.05 give 1 + 80/19 ≈ 5.21 tiles.
            float numberOfTilesYFull = 1f + ((mapFov.Height - tileFov.Height) / (tileFov.Height * (1f - minimumOverlapFraction.Height)));

            SizeF numberOfTilesFull = new SizeF(numberOfTilesXFull, numberOfTilesYFull);

            // Get if the Fov is not covered (while rounding up)
            bool positiveXCoverageGap = (float)Math.Ceiling(numberOfTilesFull.Width) * tileFov.Width > mapFov.Width;
            // This checks whether ceil(n) unoverlapped tiles would span more than the map. Only
            // then is rounding down considered.
            bool positiveYCoverageGap = (float)Math.Ceiling(numberOfTilesFull.Height) * tileFov.Height > mapFov.Height;

            // Get the size of the non covered overlap part (1 not covered overlap)
            double notCoveredOverlapSizeInXDirection = (numberOfTilesFull.Width - Math.Floor(numberOfTilesFull.Width)) * tileFov.Width;
            // This is the fractional tile part times the tile FOV. In the example, 0.21 * 20 ≈
            // 4.2.
            double notCoveredOverlapSizeInYDirection = (numberOfTilesFull.Height - Math.Floor(numberOfTilesFull.Height)) * tileFov.Height;

            // Calculate percent of not coverage (of the map Fov)
            double notCoveredOverlapMapPercentX = notCoveredOverlapSizeInXDirection / mapFov.Width;
            // In the example, 4.2 / 100 = 0.042. Against a 0.15 limit, X is floored to 5 tiles.
            double notCoveredOverlapMapPercentY = notCoveredOverlapSizeInYDirection / mapFov.Height;

            // if the percent of the not covered overlapped Fov is smaller than required, then floor instead of ceil the number of tiles
            return new Size
            {
                Width = mapFov.Width <= tileFov.Width ? 1 :
                    notCoveredOverlapMapPercentX <= maximumMapLossFraction.Width && positiveXCoverageGap
                        ? (int)Math.Floor(numberOfTilesFull.Width)
                        : (int)Math.Ceiling(numberOfTilesFull.Width),
                Height = mapFov.Height <= tileFov.Height ? 1 :
                    notCoveredOverlapMapPercentY <= maximumMapLossFraction.Height && positiveYCoverageGap
                        ? (int)Math.Floor(numberOfTilesFull.Height)
                        : (int)Math.Ceiling(numberOfTilesFull.Height)
            };
        }

        /// <summary>
        /// Gets the number of tiles based on the specified total number of tiles.
        /// </summary>
        /// <param name="totalNumberOfTiles">The total number of tiles.</param>
        /// <returns>The size representing the number of tiles</returns>
        protected Size GetNumberOfTiles(int totalNumberOfTiles)
        {
            // The total is rounded up to a square grid. For example, 10 tiles gives ceil(3.16) =
            // 4, so 4 x 4 = 16 tiles, never fewer than asked.
            int l = (int)Math.Ceiling(Math.Sqrt(totalNumberOfTiles));
            return new Size(l, l);
        }

        /// <summary> Updates the tile overlap fraction to get a map that respects the limitation on the map size. </summary>
        /// <param name="overlapToUpdate"> The tile set overlap fraction to update. </param>
        /// <param name="numberOfTiles"> The number Of tiles needed for the full atlas. </param>
        /// <param name="tileFov"> Size of single field-of-view tile (image). </param>
        /// <param name="mapFov"> Size of the current FOV. </param>
        /// <returns> The new overlap for the tile set. </returns>
        protected SizeF UpdateOverlap(SizeF overlapToUpdate, Size numberOfTiles, SizeF tileFov, SizeF mapFov)
        {
            // Make a copy of the overlap
            SizeF newOverlap = overlapToUpdate;
            // This is the span that the tiles cover with the starting overlap: n*tile -
            // (n-1)*overlap*tile.
            float size1 = (numberOfTiles.Width * tileFov.Width) - (((numberOfTiles.Width - 1) * overlapToUpdate.Width) * tileFov.Width);
            float size2 = (numberOfTiles.Height * tileFov.Height) - (((numberOfTiles.Height - 1) * overlapToUpdate.Height) * tileFov.Height);

            var difx = size1 - mapFov.Width;
            var dify = size2 - mapFov.Height;
            // The overlap is only raised, to absorb the excess span. When the tiles fall short of
            // the FOV, the minimum overlap is kept.
            if (difx > 0)
            {
                // A single tile has no neighbours, so its overlap is 0. This also avoids dividing
                // by zero when n - 1 = 0.
                newOverlap.Width = numberOfTiles.Width > 1 ? overlapToUpdate.Width + (difx / (numberOfTiles.Width - 1) / tileFov.Width) : 0f;
            }

            if (dify > 0)
            {
                newOverlap.Height = numberOfTiles.Height > 1 ? overlapToUpdate.Height + (dify / (numberOfTiles.Height - 1) / tileFov.Height) : 0f;
            }

            return newOverlap;
        }

        /// <summary> Updates the map size based on the updated tile set overlap fraction. </summary>
        /// <param name="mapFovToUpdate"> The map Fov in um to update. </param>
        /// <param name="numberOfTiles"> Number of tiles needed for the full atlas. </param>
        /// <param name="tileFov"> Size of single field-of-view tile (image). </param>
        /// <param name="overlapFraction"> The tile set overlap fraction. </param>
        /// <returns> The new Fov in physical units (um) for the tile set. </returns>
        protected SizeF UpdateMapFov(SizeF mapFovToUpdate, Size numberOfTiles, SizeF overlapFraction, SizeF tileFov)
        {
            // This is the span of n tiles with the given overlap, n*(1-o)*tile + o*tile. Its first
            // parameter is not used.
            return new SizeF
            {
                Width = (numberOfTiles.Width * (1f - overlapFraction.Width) * tileFov.Width) + (overlapFraction.Width * tileFov.Width),
                Height = (numberOfTiles.Height * (1f - overlapFraction.Height) * tileFov.Height)
                                        + (overlapFraction.Height * tileFov.Height)
            };
        }

        private static string PrettyString(Size size)
        {
            return string.Format("{0} x {1}", size.Width, size.Height);
        }
    }
}
