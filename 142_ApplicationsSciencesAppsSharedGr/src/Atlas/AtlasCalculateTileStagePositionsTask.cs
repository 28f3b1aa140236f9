/*
 * Plans an atlas acquisition grid. Tile centres are laid out in map pixels, each centre is
 * converted into a stage position relative to a computed map centre, and the tiles to start from
 * and to acquire are marked. Execute calls GetTileCenterPositionsInMap, then GetMapCenter, then
 * CalculateStagePositions, then GetTileIndexClosestToMapCenter. That order matters because
 * CalculateStagePositions reads MapCenterStagePosition and the last step reads
 * TileAcquisitionPositions. The optional calibration vectors must be set before Execute when a
 * CryoBox-style correction is wanted.
 */
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Applications.Common.Types;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Extensions;
using Rendario.Types;
using Rendario.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    /// <summary>
    /// Holds its results in public properties that Execute overwrites on each run.
    /// </summary>
    public class AtlasCalculateTileStagePositionsTask
    {
        private static readonly LogMessage Log = new LogMessage(nameof(AtlasCalculateTileStagePositionsTask), typeof(AtlasCalculateTileStagePositionsTask));

        private readonly IBasicCalibration basicCalibration;
        private readonly IAtlasCorrectStagePositionTask correctStagePositionTask;
        private readonly IStagePositionCorrector stagePositionCorrector;
        private readonly IStageDimensionsCalculator stageDimensionsCalculator;
        private readonly MicroscopeImagingContext imagingContext;
        private readonly PhysicalTransformation stageReferenceTransformation;
        private readonly PhysicalTransformation ibsReferenceTransformation;
        /// <summary>
        /// When true, tiles keep their raw stage position and get an image-beam-shift vector
        /// instead of stage clipping and range checks.
        /// </summary>
        private readonly bool acquireWithImageBeamShift;

        /// <summary>
        /// When set, ImageShiftCalibrationVector must also be set, or Execute throws.
        /// </summary>
        public PointF? CyroboxCalibrationReferenceVector { private get; set; }
        public PointD? ImageShiftCalibrationVector { private get; set; }
        /// <summary>
        /// Index into TileAcquisitionPositions of the tile to begin with, or -1.
        /// </summary>
        public int StartTile { get; private set; }
        public StagePosition MapCenterStagePosition { get; private set; }
        /// <summary>
        /// Each entry holds Item1.Item1, the tile's stage position, and Item1.Item2, the
        /// image-beam-shift vector, which stays (0, 0) unless acquiring with image beam shift.
        /// Item2 is whether the position is within stage range. Entries run row by row, so tile (a,
        /// b) sits at b * width + a.
        /// </summary>
        public IList<Tuple<Tuple<StagePosition, SizeF>, bool>> TileAcquisitionPositions { get; private set; }

        public AtlasCalculateTileStagePositionsTask(IBasicCalibration basicCalibration,
                                                    IAtlasCorrectStagePositionTask correctStagePositionTask,
                                                    IStagePositionCorrector stagePositionCorrector,
                                                    IStageDimensionsCalculator stageDimensionsCalculator,
                                                    MicroscopeImagingContext imagingContext,
                                                    PhysicalTransformation stageReferenceTransformation,
                                                    PhysicalTransformation ibsReferenceTransformation,
                                                    bool acquireWithImageBeamShift)
        {
            this.basicCalibration = basicCalibration ?? throw new ArgumentNullException(nameof(basicCalibration));
            this.correctStagePositionTask = correctStagePositionTask ?? throw new ArgumentNullException(nameof(correctStagePositionTask));
            this.stagePositionCorrector = stagePositionCorrector ?? throw new ArgumentNullException(nameof(stagePositionCorrector));
            this.stageDimensionsCalculator = stageDimensionsCalculator ?? throw new ArgumentNullException(nameof(stageDimensionsCalculator));
            this.imagingContext = imagingContext ?? throw new ArgumentNullException(nameof(imagingContext));
            this.stageReferenceTransformation = stageReferenceTransformation;
            this.ibsReferenceTransformation = ibsReferenceTransformation;
            this.acquireWithImageBeamShift = acquireWithImageBeamShift;
        }

        public void Execute(AtlasDimensions dimensions, bool closeToCenter, bool fullCoverage)
        {
            CheckInputArgs();

            PointF[,] tilePositions = GetTileCenterPositionsInMap(dimensions);

            // The live stage position, read from the instrument, supplies Z, A and B for every
            // tile. It is also the reference for choosing the start tile.
            StagePosition currentStagePosition = Rendario.Applications.Common.Omp.Interface.OmpFactory.Instrument.Column.Stage.Position;
            StagePosition centerStagePosition = currentStagePosition;
            // Both centred modes replace X and Y with the origin but keep the current Z and
            // angles.
            if (closeToCenter || fullCoverage)
            {
                centerStagePosition.X = 0;
                centerStagePosition.Y = 0;
            }

            // True only when neither flag is set; the map is then built around the current stage X
            // and Y.
            bool partialMapStartAtCurrent = !closeToCenter && !fullCoverage;
            MapCenterStagePosition = GetMapCenter(centerStagePosition, partialMapStartAtCurrent);
            TileAcquisitionPositions = CalculateStagePositions(tilePositions, dimensions, centerStagePosition, partialMapStartAtCurrent);

            // Always measured from the real current position, even when the map was centred on the
            // origin.
            int tileIndexClosesToCurrent = GetTileIndexClosestToMapCenter(currentStagePosition);

            // Centred maps use -1 as the start tile. Otherwise the nearest in-range tile is used,
            // which is also -1 when no tile is in range.
            StartTile = closeToCenter ? -1 : tileIndexClosesToCurrent;
        }

        /// <summary>
        /// Fails early so the per-tile correction never sees a reference vector without its
        /// image-shift partner.
        /// </summary>
        private void CheckInputArgs()
        {
            if (CyroboxCalibrationReferenceVector.HasValue)
            {
                if (!ImageShiftCalibrationVector.HasValue)
                {
                    throw new InvalidOperationException($"{nameof(ImageShiftCalibrationVector)} cannot be null");
                }
            }
        }

        /// <summary>
        /// Converts a zero vector at the moving-image origin into stage coordinates, so the result
        /// comes only from the stage reference transformation and calibration. Y is then divided by
        /// cos(A) to undo the angle foreshortening.
        /// </summary>
        private StagePosition GetMapCenter(StagePosition centerStagePosition, bool partialMapStartAtCurrent)
        {
            SizeF mapCenterInImagingCoordinates = basicCalibration.ConvertVector(imagingContext,
                stageReferenceTransformation,
                new PointF(0, 0),
                CoordinateSystem.MovingImage, CoordinateSystem.Stage,
                new SizeF(0, 0));

            StagePosition mapCenter = new StagePosition((double)mapCenterInImagingCoordinates.Width,
                                                        (double)mapCenterInImagingCoordinates.Height / Math.Cos(centerStagePosition.A),
                                                        centerStagePosition.Z,
                                                        centerStagePosition.A,
                                                        centerStagePosition.B);
            
            // In partial mode the current stage X and Y are added, so the map is centred around
            // where the stage is now.
            if (partialMapStartAtCurrent)
            {
                mapCenter.X += centerStagePosition.X;
                mapCenter.Y += centerStagePosition.Y;
            }

            Log.Developer2.Information($"Map center: ({mapCenter.X}, {mapCenter.Y})");

            return mapCenter;
        }

        /// <summary>
        /// The array is indexed [column, row]. The first tile's centre is half a readout area from
        /// the corner, and each further tile steps by the readout size minus the overlap.
        /// </summary>
        private PointF[,] GetTileCenterPositionsInMap(AtlasDimensions dimensions)
        {
            PointF[,] tilePositions = new PointF[dimensions.NumberOfTiles.Width, dimensions.NumberOfTiles.Height];

            SizeF readoutAreaSize = dimensions.Input.ReadoutSize;
            PointF upperLeftTileCenter = new PointF(readoutAreaSize.Width / 2, readoutAreaSize.Height / 2);

            tilePositions[0, 0] = upperLeftTileCenter;

            for (int b = 0; b < dimensions.NumberOfTiles.Height; b++)
            {
                for (int a = 0; a < dimensions.NumberOfTiles.Width; a++)
                {
                    // For example, readout 1000 x 800 with overlap 100 x 80 puts tile (2, 1) at
                    // (500 + 2 * 900, 400 + 1 * 720) = (2300, 1120).
                    if (a != 0 || b != 0)
                        tilePositions[a, b] = new PointF(upperLeftTileCenter.X + a * (readoutAreaSize.Width - dimensions.OverlapInPixels.Width),
                                                         upperLeftTileCenter.Y + b * (readoutAreaSize.Height - dimensions.OverlapInPixels.Height));
                }
            }

            Log.Developer2.Information("Calculated tile positions :");
            foreach (PointF center in tilePositions)
            {
                Log.Developer2.Information($"({center.X}, {center.Y})");
            }

            return tilePositions;
        }


        /// <summary>
        /// Must run after MapCenterStagePosition is set, because that value is the point at which
        /// each pixel offset is converted to stage coordinates.
        /// </summary>
        private List<Tuple<Tuple<StagePosition, SizeF>, bool>> CalculateStagePositions(PointF[,] tilePositions, AtlasDimensions dimensions, StagePosition centerStagePosition, bool partialMapStartAtCurrent)
        {
            // The map centre's stage X and Y are passed as the evaluation point of the calibration
            // conversion.
            PointF mapCenterInImagingCoordinates = new PointF((float)MapCenterStagePosition.X, (float)MapCenterStagePosition.Y);

            List<Tuple<Tuple<StagePosition, SizeF>, bool>> stagePositions = new List<Tuple<Tuple<StagePosition, SizeF>, bool>>();

            for (int b = 0; b < dimensions.NumberOfTiles.Height; b++)
            {
                for (int a = 0; a < dimensions.NumberOfTiles.Width; a++)
                {
                    PointF center = tilePositions[a, b];

                    // Calculate the top left corner of the tile in the map
                    SizeF tileTopLeftCornerPosition = new SizeF(center.X - 0.5f * dimensions.TileSetSizeInPixels.Width,
                                                       center.Y - 0.5f * dimensions.TileSetSizeInPixels.Height);

                    // Apply binning to tile center equivalent
                    SizeF binningReverted = BinningHelper.RevertBinning(tileTopLeftCornerPosition, dimensions.Input.Binning);

                    // The unbinned pixel offset of the tile corner becomes a stage-space vector.
                    SizeF distanceInImagingCoordinates = basicCalibration.ConvertVector(imagingContext,
                                                                                        stageReferenceTransformation,
                                                                                        mapCenterInImagingCoordinates,
                                                                                        CoordinateSystem.MovingImage, CoordinateSystem.Stage,
                                                                                        binningReverted);

                    // Y is divided by cos(A) so the stage move compensates for the angle
                    // foreshortening applied in the paste-position task.
                    StagePosition positionRelativeToMapCenter = new StagePosition((double)distanceInImagingCoordinates.Width,
                                                                  distanceInImagingCoordinates.Height / Math.Cos(centerStagePosition.A),
                                                                  centerStagePosition.Z,
                                                                  centerStagePosition.A,
                                                                  centerStagePosition.B);

                    if (partialMapStartAtCurrent)
                    {
                        positionRelativeToMapCenter.X += centerStagePosition.X;
                        positionRelativeToMapCenter.Y += centerStagePosition.Y;
                    }

                    // Compensate for axial posiiton change for CryoBox: calibration reference vector represents the ideal position change and imageshift is the compensation for it
                    if (CyroboxCalibrationReferenceVector.HasValue)
                    {
                        // Always true here, because CheckInputArgs already threw otherwise. The
                        // reference vector is subtracted first and then the image shift is added.
                        if (ImageShiftCalibrationVector.HasValue)
                        {
                            stagePositionCorrector.SubtractReferenceFromStagePosition(ref positionRelativeToMapCenter, new SizeF(CyroboxCalibrationReferenceVector.Value));

                            stagePositionCorrector.AddImageShiftToStagePosition(ref positionRelativeToMapCenter, new SizeF((float)ImageShiftCalibrationVector.Value.X, (float)ImageShiftCalibrationVector.Value.Y));
                        }
                    }

                    // Omit calculation for out of stage tiles when using imageshift
                    bool isTileInStageRange = true;
                    SizeF imageBeamShift = new SizeF(0,0);
                    // In beam-shift mode the same pixel offset is converted with the beam-shift
                    // transformation and stored per tile. The stage position is not clipped, and
                    // the tile is always counted as in range.
                    if (acquireWithImageBeamShift)
                    {
                        // We will need this value to compensate for the acquiring with ImageBeamShift compared to the reference position
                        imageBeamShift = basicCalibration.ConvertVector(imagingContext,
                                                                        ibsReferenceTransformation,
                                                                        mapCenterInImagingCoordinates,
                                                                        CoordinateSystem.MovingImage, CoordinateSystem.MovingImage,
                                                                        binningReverted);

                    }
                    else
                    {
                        // Position is potentially out of stage range, correct it if necessary
                        positionRelativeToMapCenter = correctStagePositionTask.GetShiftedStagePosition(positionRelativeToMapCenter, dimensions.TileFov);
                        // The range check runs on the shifted position, because clipping can fail
                        // and leave it outside.
                        isTileInStageRange = stageDimensionsCalculator.IsPositionWithinStageRange(positionRelativeToMapCenter);
                    }

                    

                    stagePositions.Add(new Tuple<Tuple<StagePosition, SizeF>, bool>(new Tuple<StagePosition, SizeF>(positionRelativeToMapCenter, imageBeamShift),
                                                                                                                    isTileInStageRange));
                }
            }

            Log.Developer2.Information($"Calculated stage positions");
            foreach (Tuple<Tuple<StagePosition, SizeF>, bool> sp in stagePositions)
            {
                Log.Developer2.Information($"({sp.Item1.Item1.X}, {sp.Item1.Item1.Y}) include: {(sp.Item2 ? "Yes" : "No")}");
            }

            return stagePositions;
        }

        /// <summary>
        /// Measures distance to the position passed in, not to the map centre, and skips tiles
        /// marked out of range. Returns -1 if none qualify.
        /// </summary>
        private int GetTileIndexClosestToMapCenter(StagePosition currentStagePosition)
        {
            int nTiles = -1;
            double distance = -1;
            for (int j = 0; j < TileAcquisitionPositions.Count; j++)
            {
                if (TileAcquisitionPositions[j].Item2)
                {
                    double dx = TileAcquisitionPositions[j].Item1.Item1.X - currentStagePosition.X;
                    double dy = TileAcquisitionPositions[j].Item1.Item1.Y - currentStagePosition.Y;
                    double dr = Math.Sqrt(dx * dx + dy * dy);
                    // The -1 distance doubles as "nothing found yet". Ties keep the earlier tile.
                    if (dr < distance || distance < 0)
                    {
                        distance = dr;
                        nTiles = j;
                    }
                }
            }

            return nTiles;
        }
    }
}
