/*
 * Prepares an empty atlas map image from one sample tile. The caller sets TileImage, InputArgs and
 * a MapImage instance, and Execute fills that MapImage in place. The raw buffer, reference
 * transformation, spatial scale, microscope data and custom data all follow from the tile image.
 * The transformation and pixel size are scaled by the shrink factor so that each map pixel still
 * maps onto the right physical area.
 */
using Rendario.Applications.Common.CalibrationsAccess;
using Applications.SciencesAppsShared.Types.Extensions;
using Rendario.Applications.Common.Types;
using Rendario.Common.Types;
using Rendario.Imaging;
using Rendario.SharedObjects;
using System;
using System.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Atlas
{
    public class AtlasCreateEmptyMapTask : IAtlasCreateEmptyMapTask
    {
        public MicroscopeImage TileImage { private get; set; }
        public AtlasCreateEmptyMapInputArgs? InputArgs { private get; set; }
        /// <summary>
        /// Must be supplied already created; Execute only assigns its members.
        /// </summary>
        public MicroscopeImage MapImage { get; set; }

        public void Execute()
        {
            InputCheck();

            MapImage.RawImage = GetRawImage();

            // Scale the transformation matrix to keep the pixel to physical footage mapping
            MapImage.ReferenceTransformation = GetReferenceTransform(TileImage.ReferenceTransformation.Value, InputArgs.Value.ShrinkFactor);

            MapImage.SpatialScale = GetMapSpatialScale(TileImage.SpatialScale.Value, InputArgs.Value.ShrinkFactor);

            MapImage.MicroscopeData = GetMicroscopeData(TileImage.MicroscopeData, InputArgs.Value.MapCenter);

            SetCustomData();
        }

        /// <summary>
        /// Every tile value that Execute dereferences with .Value or member access is checked here
        /// first, so failures surface as InvalidOperationException.
        /// </summary>
        private void InputCheck()
        {
            if (!InputArgs.HasValue)
            {
                throw new InvalidOperationException($"{nameof(InputArgs)} cannot be null");
            }

            if (MapImage == null)
            {
                throw new InvalidOperationException($"{nameof(MapImage)} cannot be null");
            }

            if (TileImage == null)
            {
                throw new InvalidOperationException($"{nameof(TileImage)} cannot be null");
            }

            if (TileImage.RawImage == null)
            {
                throw new InvalidOperationException($"{nameof(TileImage.RawImage)} cannot be null");
            }

            if (!TileImage.ReferenceTransformation.HasValue)
            {
                throw new InvalidOperationException($"{nameof(TileImage.ReferenceTransformation)} cannot be null");
            }

            if (!TileImage.SpatialScale.HasValue)
            {
                throw new InvalidOperationException($"{nameof(TileImage.SpatialScale)} cannot be null");
            }
        }

        private RawImage GetRawImage()
        {
            // The TEM Imaging API gives access to the pixels from (0, 0). On top of that, it compensates for the mapshrink
            // by taking into account the image content parameters, which leads to an effective pixel space of 
            // [X = (0 -> 'SizeOfShrinkedImageSet' + 'MapShrink'), Y = (0 -> 'SizeOfShrinkedImageSet' + 'MapShrink')].
            // Therefore the image will appear bigger than as it actually is, and it will become so depending on the MapShrink value.
            // 
            // As a workaround for this, we set the image type size as follows:
            // ImageSize = (ShrinkedImageSet + 5)
            Size extraPixels = new Size(5, 5);

            // For example, a map size of 2000 x 1500 gives a 2005 x 1505 buffer. Encoding and bit
            // depth are copied from the tile, so map and tiles stay pixel-compatible.
            return new RawImage(InputArgs.Value.MapSize + extraPixels, TileImage.RawImage.Descriptor.Encoding, TileImage.RawImage.Descriptor.Bits, RawImage.Access.All);
        }

        /// <summary>
        /// Matrix.Scale appends a scale, which multiplies the linear terms and the offsets by the
        /// shrink factor. For example, M11 = 2 with shrink 4 becomes 8.
        /// </summary>
        private static PhysicalTransformation GetReferenceTransform(PhysicalTransformation tileReferenceTransformation, double shrinkFactor)
        {
            System.Windows.Media.Matrix transformationMatrix = new System.Windows.Media.Matrix(tileReferenceTransformation.Matrix.M11,
                tileReferenceTransformation.Matrix.M12, tileReferenceTransformation.Matrix.M21, tileReferenceTransformation.Matrix.M22,
                tileReferenceTransformation.Matrix.OffsetX, tileReferenceTransformation.Matrix.OffsetY);

            transformationMatrix.Scale(shrinkFactor, shrinkFactor);

            return new PhysicalTransformation(transformationMatrix, tileReferenceTransformation.Unit);
        }

        /// <summary>
        /// The pixel size grows by the shrink factor in its own units, for example 1 nm with shrink
        /// 8 gives 8 nm. The origin is set to zero.
        /// </summary>
        private static SpatialScale GetMapSpatialScale(SpatialScale tileSpatialScale, double shrinkFactor)
        {
            PhysicalPoint pixelSize = tileSpatialScale.PixelSize;

            Unit xUnit = pixelSize.X.Unit;
            Unit yUnit = pixelSize.Y.Unit;

            PhysicalValue pixelSizeX = new PhysicalValue(pixelSize.X.Value * shrinkFactor, xUnit);
            PhysicalValue pixelSizeY = new PhysicalValue(pixelSize.Y.Value * shrinkFactor, yUnit);
            PhysicalPoint pixelSizePoint = new PhysicalPoint(pixelSizeX, pixelSizeY);

            PhysicalValue zeroValueX = new PhysicalValue(0, xUnit);
            PhysicalValue zeroValueY = new PhysicalValue(0, yUnit);

            SpatialScale mapSpatialScale = new SpatialScale(pixelSizePoint, new PhysicalPoint(zeroValueX, zeroValueY));

            return mapSpatialScale;
        }

        /// <summary>
        /// Starts from the tile's data and replaces only the stage position with the map centre.
        /// </summary>
        private static MicroscopeData GetMicroscopeData(MicroscopeData tileImageData, StagePosition mapCenter)
        {
            MicroscopeData mapData = new MicroscopeData(tileImageData);
            mapData.Stage.Position = mapCenter;

            return mapData;
        }

        /// <summary>
        /// Only the reference corrections the tile actually has, for the moving and acquisition
        /// images, are copied to the map.
        /// </summary>
        private void SetCustomData()
        {
            MapImage.SetCustomData(AtlasCustomDataKeys.NumberOfTilesPlanned, InputArgs.Value.NrOfTilesPlanned);

            System.Windows.Media.Matrix matrix = new System.Windows.Media.Matrix();

            foreach (CoordinateSystem refSystem in new[] { CoordinateSystem.MovingImage, CoordinateSystem.AcquisitionImage })
            {
                if (TileImage.TryGetReferenceCorrection(refSystem, out matrix))
                {
                    MapImage.SetReferenceCorrection(refSystem, matrix);
                }
            }
        }
    }
}
