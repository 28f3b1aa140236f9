/*
 * Immutable ruler over a diffraction image. The constructor stores the two edge points, the
 * reciprocal distance and the pixel size, and the injected converter derives the ångström distance
 * and both pixel positions each time they are read.
 */
using System.Windows;
using Applications.EpuD.GeneralTem.UserInterface.Utilities;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;

namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    /// <summary>
    /// The reciprocal-space ruler of a diffraction image: its edges, the reciprocal distance between them and
    /// that distance in ångström.
    /// </summary>
    public class DiffractionRulerDataModel : IRulerDataModel
    {
        private readonly IDiffractionUnitConverter _converter;

        public DiffractionRulerDataModel(Point leftEdgePosition, Point rightEdgePosition, double distance, double pixelSize, IDiffractionUnitConverter converter)
        {
            LeftEdgePosition = leftEdgePosition;
            RightEdgePosition = rightEdgePosition;
            Distance = distance;
            PixelSize = pixelSize;
            _converter = converter;
        }

        public Point LeftEdgePosition { get; }

        public Point RightEdgePosition { get; }

        public double Distance { get; }

        public double PixelSize { get; }

        /// <summary>
        /// Not cached: each read calls the converter again on the stored Distance.
        /// </summary>
        public double DistanceInAngstrom => _converter.ToAngstrom(Distance);

        /// <summary>
        /// Both edges are scaled with the same stored PixelSize.
        /// </summary>
        public Point LeftEdgePositionInPixel => _converter.ToPointInPixel(LeftEdgePosition, PixelSize);

        public Point RightEdgePositionInPixel => _converter.ToPointInPixel(RightEdgePosition, PixelSize);
    }
}
