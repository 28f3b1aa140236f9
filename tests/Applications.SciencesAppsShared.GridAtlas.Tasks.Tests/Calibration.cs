/*
 * Builds a Moq IBasicCalibration for the alignment and acquisition tests: both ConvertVector
 * overloads only rescale by PixelSize between the pixel system and any other, and
 * ConvertReferenceFromDifferentPosition returns its vector unchanged, whatever the context,
 * transformation or positions.
 */
using System.Drawing;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Tests
{
    /// <summary>
    /// The calibration server's answers (a host, not here): image pixels and stage metres differ by
    /// one pixel size; the other systems are the reference system.
    /// </summary>
    internal static class Calibration
    {
        /// <summary>
        /// 1e-7 m, so one pixel is 100 nm and a 64 pixel tile is 6.4 µm.
        /// </summary>
        public const float PixelSize = 1e-7f;

        public static IBasicCalibration Basic()
        {
            var calibration = new Mock<IBasicCalibration>();
            calibration.Setup(c => c.ConvertVector(It.IsAny<MicroscopeImagingContext>(), It.IsAny<PhysicalTransformation>(), It.IsAny<PointF?>(), It.IsAny<CoordinateSystem>(), It.IsAny<CoordinateSystem>(), It.IsAny<SizeF>()))
                .Returns((MicroscopeImagingContext c, PhysicalTransformation m, PointF? p, CoordinateSystem from, CoordinateSystem to, SizeF v) => Convert(from, to, v));
            calibration.Setup(c => c.ConvertVector(It.IsAny<PhysicalTransformation>(), It.IsAny<PointF?>(), It.IsAny<CoordinateSystem>(), It.IsAny<CoordinateSystem>(), It.IsAny<SizeF>()))
                .Returns((PhysicalTransformation m, PointF? p, CoordinateSystem from, CoordinateSystem to, SizeF v) => Convert(from, to, v));
            calibration.Setup(c => c.ConvertReferenceFromDifferentPosition(It.IsAny<MicroscopeImagingContext>(), It.IsAny<PhysicalTransformation>(), It.IsAny<SizeF>(), It.IsAny<PointF>(), It.IsAny<PointF>()))
                .Returns((MicroscopeImagingContext c, PhysicalTransformation m, SizeF v, PointF from, PointF to) => v);
            return calibration.Object;
        }

        private static SizeF Convert(CoordinateSystem from, CoordinateSystem to, SizeF v)
        {
            // Worked: pixel to stage gives 1e-7 / 1, so (6, -4) pixels become (6e-7, -4e-7) m;
            // stage to pixel gives 1 / 1e-7; pixel to pixel, or any pair of non-pixel systems,
            // gives 1.
            float factor = (from == CoordinateSystem.Pixel ? PixelSize : 1) / (to == CoordinateSystem.Pixel ? PixelSize : 1);
            return new SizeF(v.Width * factor, v.Height * factor);
        }
    }
}
