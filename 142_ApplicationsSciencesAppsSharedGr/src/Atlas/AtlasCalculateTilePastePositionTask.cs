/*
 * Finds the pixel in an atlas map image where one tile's centre lands, working from the stage
 * offset between the tile centre and the map centre. The constructor checks binning, map size,
 * shrink factor and calibration, and stores them. Execute must run before TilePastePosition is
 * read. Execute scales the Y offset by cos(A) and converts the offset into moving-image
 * coordinates through the calibration. It then applies binning, divides by the shrink factor and
 * adds the result to the map's centre pixel.
 */
using Rendario.Applications.Common.CalibrationsAccess;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Extensions;
using Rendario.SharedObjects;
using System;
using System.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public class AtlasCalculateTilePastePositionTask : IAtlasCalculateTilePastePositionTask
    {
        private readonly StagePosition mapCenter;
        private readonly StagePosition tileCenter;
        private readonly PhysicalTransformation referenceTransformation;
        private readonly Size mapSize;
        private readonly float shrinkFactor;
        private readonly Point binning;
        private readonly IBasicCalibration basicCalibration;

        public Point TilePastePosition { get; private set; }

        public AtlasCalculateTilePastePositionTask(StagePosition mapCenterStagePosition,
            StagePosition tileCenterStagePosition,
            PhysicalTransformation referenceTrans,
            Size mapImageSize,
            Point tileBinning,
            float mapShrinkFactor,
            IBasicCalibration calibration)
        {
            // Binning is a divisor-like factor, so each axis must be at least 1.
            if (tileBinning.X < 1 || tileBinning.Y < 1)
            {
                throw new ArgumentOutOfRangeException($"{nameof(tileBinning)} should be above 0 but was {tileBinning}");
            }

            if (mapImageSize.Height < 1 || mapImageSize.Width < 1)
            {
                throw new ArgumentOutOfRangeException($"{nameof(mapImageSize)} should be above 0 but was ({mapImageSize.Width}, {mapImageSize.Height})");
            }

            if (mapShrinkFactor <= 0f)
            {
                throw new ArgumentOutOfRangeException($"{nameof(mapShrinkFactor)} should be above 0 but was {mapShrinkFactor}");
            }

            Rendario.Applications.Common.Types.Guard.ArgumentNotNull(calibration, nameof(calibration), "Value cannot be null.");

            this.mapCenter = mapCenterStagePosition;
            this.tileCenter = tileCenterStagePosition;
            this.referenceTransformation = referenceTrans;
            this.mapSize = mapImageSize;
            this.shrinkFactor = mapShrinkFactor;
            this.binning = tileBinning;
            this.basicCalibration = calibration;
        }

        public void Execute()
        {
            // Only Y is scaled by the cosine of the map centre's angle A. The tile-position task
            // divides by the same cosine when going the other way.
            SizeF distanceInStageCoordinateSystem = new SizeF((float)(tileCenter.X - mapCenter.X), (float)((tileCenter.Y - mapCenter.Y) * Math.Cos(mapCenter.A)));

            // The stage-space offset becomes a vector in moving-image coordinates, evaluated at
            // the map centre.
            SizeF distanceInMovingImageCoordinateSystem = basicCalibration.ConvertVector(referenceTransformation,
                new PointF((float)mapCenter.X, (float)mapCenter.Y),
                CoordinateSystem.Stage,  CoordinateSystem.MovingImage,
                distanceInStageCoordinateSystem
            );

            SizeF binningAdjusted = BinningHelper.ApplyBinning(distanceInMovingImageCoordinateSystem, binning);

            // Dividing by the shrink factor maps full-size pixels onto the smaller map. For
            // example, 400 px with shrink 4 becomes 100 px.
            SizeF distanceToMovingImageCenter = new SizeF(binningAdjusted.Width / shrinkFactor, binningAdjusted.Height / shrinkFactor);
            
            // Adding 0.5 before the int cast rounds positive offsets. For example, map width 1000
            // and offset 12.6 give 500 + 13 = 513. Odd map sizes lose half a pixel in the integer
            // division, so 1001 / 2 = 500.
            TilePastePosition = new Point(mapSize.Width / 2 + (int)(distanceToMovingImageCenter.Width + 0.5),
                                          mapSize.Height / 2 + (int)(distanceToMovingImageCenter.Height + 0.5));
        }
    }
}
