/*
 * Builds one microscope image by cutting each tile at a fractional offset and pasting the cut into
 * a shared canvas. It then copies calibration and microscope metadata from the last tile and moves
 * the stage position to match the offset. CreateCutOutImage wraps the work in start and completion
 * log lines. The private helpers compute the source and destination rectangles and the shifted
 * stage position.
 */
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.UserInterfaceWpf.Models.TileSet;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging;
using Rendario.SharedObjects;
using System.Drawing;
using System.Windows;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Applications.Tomography.UserInterfaceWpf.Models.TileSet
{
    public class TileImageHelper : ITileImageHelper
    {
        private readonly ICalibrationService _calibrationService;
        private readonly IMicroscopeImagingContextProxy _imagingContextProxy;

        /// <summary>
        /// Read on each use from the calibration service rather than cached.
        /// </summary>
        private IBasicCalibration BasicCalibration => _calibrationService.BasicCalibration;

        public TileImageHelper
            (
               [NotNull] ICalibrationService calibrationService,
               [NotNull] IMicroscopeImagingContextProxy imagingContextProxy
            )
        {
            _calibrationService = calibrationService ?? throw new System.ArgumentNullException(nameof(calibrationService));
            _imagingContextProxy = imagingContextProxy ?? throw new System.ArgumentNullException(nameof(imagingContextProxy));
        }

        public MicroscopeImage CreateCutOutImage(System.Collections.Generic.IEnumerable<(ITile, Vector)> tilesWithVectors)
        {
            try
            {
                _log.Developer2.Information(nameof(CreateCutOutImage), "Tile Image cut out started.");
                return CreateCutOutImageInternal(tilesWithVectors);
            }
            finally
            {
                // The finally block logs completion even when the cut-out throws.
                _log.Developer2.Information(nameof(CreateCutOutImage), "Tile Image cut out completed.");
            }
        }

        private MicroscopeImage CreateCutOutImageInternal(System.Collections.Generic.IEnumerable<(ITile, Vector)> tilesWithVectors)
        {
            Rendario.Imaging.RawImage rawImage = null;

            MicroscopeImage sourceImage = null;
            Point displacement = default;
            Rectangle statisticsArea = default;
            // Later tiles overwrite earlier ones wherever their destination areas overlap. The
            // loop variables keep the last tile's image, offset and area for the metadata below.
            using (RiplWrapper ripl = new RiplWrapper())
            {
                foreach ((ITile tile, Vector position) in tilesWithVectors)
                {
                    sourceImage = tile.GetImage(); //this image is used only as a source of calibration data etc, nothing else should be used from it
                    // The vector is a fraction of the image size, truncated to whole pixels: (0.5,
                    // 0.25) on a 1000x800 image gives (500, 200).
                    displacement = new Point((int)(position.X * sourceImage.Size.Width), (int)(position.Y * sourceImage.Size.Height));
                    if (rawImage == null)
                    {
                        // The canvas takes its size, encoding and bit depth from the first tile
                        // only.
                        rawImage = new RawImage(sourceImage.Size, sourceImage.RawImage.Descriptor.Encoding, sourceImage.RawImage.Descriptor.Bits, Rendario.Imaging.RawImage.Access.Write);
                    }

                    // With displacement (500, 200) and size 1000x800, the source is (500, 200,
                    // 500x600) and the destination is (0, 0, 500x600), so the part of the tile
                    // past the offset lands at the top-left. For negative offsets, the top-left
                    // part is pasted at the absolute offset instead.
                    Rectangle sourceTileRect = GetRectangle(sourceImage.Size, displacement, true);
                    statisticsArea = GetRectangle(sourceImage.Size, displacement, false);

                    var imageToPaste = ripl.Copy(sourceImage.RawImage, sourceTileRect); //we need to copy the image for pasting because of a bug in Ripl
                    ripl.Paste(rawImage, imageToPaste, statisticsArea.Location);
                }
            }

            // An empty tile sequence leaves sourceImage null, so null is returned and no canvas
            // was created.
            if (sourceImage == null)
            {
                _log.Developer2.Warning(nameof(CreateCutOutImage), "No tiles were pasted.");
                return null;
            }

            // Metadata comes from the last tile; CustomData becomes a new dictionary, which is
            // empty when the tile has none.
            MicroscopeImage resultImage = new MicroscopeImage(rawImage)
            {
                CalibrationImageSize = sourceImage.CalibrationImageSize,
                SpatialScale = sourceImage.SpatialScale,
                ReferenceTransformation = sourceImage.ReferenceTransformation,
                IntensityScale = sourceImage.IntensityScale,
                StatisticsArea = statisticsArea,
                AutoStatisticsCalculation = sourceImage.AutoStatisticsCalculation,
                MicroscopeData = new MicroscopeData(sourceImage.MicroscopeData),
                CustomData = sourceImage.CustomData != null ? new System.Collections.Generic.Dictionary<string, object>(sourceImage.CustomData) : new System.Collections.Generic.Dictionary<string, object>()
            };
            // The statistics and template data area is the last tile's destination rectangle.
            resultImage.SetTemplateImageDataArea(statisticsArea);

            //new stage position - according to current displacement from the original, we need to recalculate stage position in reference transformed image
            resultImage.MicroscopeData.Stage.Position = GetNewStagePosition(resultImage, displacement);
            
            return resultImage;
        }

        private static Rectangle GetRectangle(Size imageSize, Point displacement, bool positiveDisplacement)
        {
            // Negating the offset turns the same helper into the destination calculation.
            var shiftDisplacement = positiveDisplacement ? displacement : new Point(-displacement.X, -displacement.Y);

            var shiftedRect = new Rectangle(shiftDisplacement, imageSize);
            var imageRect = new Rectangle(new Point(0, 0), imageSize);
            // Intersecting with the image bounds clips the shifted rectangle; an offset of a full
            // image size or more gives an empty rectangle.
            return Rectangle.Intersect(imageRect, shiftedRect);
        }

        // The ROI of the cutout image will have an offset towards the left upper corner equal to exactly the displacement of the SubTile from the Tile.
        // Therefore, the StagePosition relating to the cutout ROI will lie at position HorizontalStageSizeInPixels + HorizontalStageDisplacementInPixelscenter in pixels.
        private StagePosition GetNewStagePosition(MicroscopeImage image, Point displacement)
        {
            // Image centre plus offset: for 1000x800 and (500, 200) the stage point is (1000, 600)
            // in pixels.
            var stageSizeInPixels = new PointF(0.5f * image.Size.Width + displacement.X, 0.5f * image.Size.Height + displacement.Y);

            // The imaging context comes from the result's optics and acquisition data, which were
            // taken from the last tile.
            var imagingContext = _imagingContextProxy.GetContext(image.MicroscopeData.Optics, image.MicroscopeData.Acquisition);
            return image.GetStagePositionOnImage(BasicCalibration, imagingContext, stageSizeInPixels);
        }

        private static readonly ILogMessage _log = new LogMessage("Tomography.UserInterfaceWpf", typeof(TileImageHelper));
    }
}
