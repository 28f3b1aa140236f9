/*
 * Runs CameraCalibration, BasicCalibration and Conversions against FakeServerCalibrations, which
 * logs each server call as text, so each test checks both the result and the exact request.
 * TemContext supplies the common imaging context. Its HighTension of 300000 appears as 300 in
 * ServerMode, the mode text that every expected request ends with.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Media;
using CalGetterRCW;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using Xunit;

namespace Rendario.Applications.Common.CalibrationsAccess.Tests
{
    public class CalibrationsAccessTests
    {
        /// <summary>
        /// Returns a new context per call, so tests can derive and change copies without affecting
        /// one another.
        /// </summary>
        private static MicroscopeImagingContext TemContext() => new MicroscopeImagingContext
        {
            CameraName = "Ceta",
            HighTension = 300000,
            OpticalMode = OpticalMode.Normal,
            ProbeMode = ProbeMode.Nano,
            LensSeries = MagnificationSeries.TEM,
            InstrumentMode = InstrumentMode.Tem,
        };

        private static readonly string ServerMode =
            FakeServerCalibrations.Describe(ModeTypes.MICROPROBE_EFFICIENT_NANOPROBE, LensSeriesTypes.Regular, LorentzTypes.NORMAL_TYPE, 300);

        [Fact]
        public void CalibratedMagnificationsAreReadFromTheServerTableInIndexOrder()
        {
            // Rows: nominal, calibrated, index, mode, rotation, certified, year..second; one column per magnification.
            var table = new double[12, 3]
            {
                { 5000, 0, 1000 },
                { 5100, 0, 1020 },
                { 12, 11, 10 },
                { (int)ModeTypes.MICROPROBE_EFFICIENT_NANOPROBE, 0, (int)ModeTypes.MICROPROBE_HOLOGRAPHY_NANOPROBE },
                { 0, 0, 0 },
                { 1, 0, 0 },
                { 2024, 0, 0 }, { 5, 0, 0 }, { 6, 0, 0 }, { 7, 0, 0 }, { 8, 0, 0 }, { 9, 0, 0 },
            };
            // Column one is nominal 5000 at index 12, certified, with a full time; column two has
            // nominal 0; column three is nominal 1000 at index 10 in holography mode, with
            // all-zero time rows.
            var server = new FakeServerCalibrations { Magnifications = table };
            var cameraCalibration = new CameraCalibration(server);

            // Sorting by index puts column three first, and its all-zero time rows are expected to
            // give a null CalibrationTime; column one's mode value is expected to map to
            // OpticalMode.Jeol with the NanoProbe sub-mode.
            var magnifications = cameraCalibration.GetCalibratedMagnifications(TemContext());

            Assert.Equal("Ceta " + ServerMode, server.Requests.Single());
            // The column with nominal 0 is dropped; the rest are sorted by index and linked.
            Assert.Equal(new[] { 10, 12 }, magnifications.Select(m => m.Index));
            Assert.Equal(1000, magnifications[0].NominalValue);
            Assert.Equal(OpticalMode.Holography, magnifications[0].OpticalMode);
            Assert.Equal(OpticalMode.Jeol, magnifications[1].OpticalMode);
            Assert.Equal(OpticalSubMode.NanoProbe, magnifications[1].OpticalSubMode);
            Assert.True(magnifications[1].Certified);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), magnifications[1].CalibrationTime);
            Assert.Null(magnifications[0].CalibrationTime);
            Assert.Same(magnifications[1], magnifications[0].Next);
            Assert.Same(magnifications[0], magnifications[1].Previous);
            // Index 12 is one of the returned magnifications and is expected to count as
            // calibrated for magnification.
            Assert.True(cameraCalibration.IsCalibrated(new MicroscopeImagingContext(TemContext()) { MagnificationIndex = 12 }, CameraCalibrationType.Magnification));
        }

        [Fact]
        public void AServerTableOfAnOlderLayoutIsRejected()
        {
            // A one-dimensional array in place of the 12-row table is refused with
            // CalibrationsAccessException.
            var cameraCalibration = new CameraCalibration(new FakeServerCalibrations { Magnifications = new[] { 5000.0 } });

            Assert.Throws<CalibrationsAccessException>(() => cameraCalibration.GetCalibratedMagnifications(TemContext()));
        }

        [Fact]
        public void PixelVectorsConvertThroughTheReferenceMatrixOrTheServer()
        {
            var server = new FakeServerCalibrations();
            var basicCalibration = new BasicCalibration(server, new CameraCalibration(server));
            var reference = new PhysicalTransformation(new Matrix(1, 2, 3, 4, 0, 0), Unit.Meter);

            // Pixel to Reference uses the reference matrix directly: (1, 1) gives (1·1 + 2·1, 3·1
            // + 4·1) = (3, 7), with no server request.
            var inReference = basicCalibration.ConvertVector(TemContext(), reference, null, CoordinateSystem.Pixel, CoordinateSystem.Reference, new SizeF(1, 1));
            // Pixel to ImageShift goes to the server, whose transform doubles x and triples y, so
            // (1, 1) gives (2, 3).
            var inImageShift = basicCalibration.ConvertVector(TemContext(), reference, null, CoordinateSystem.Pixel, CoordinateSystem.ImageShift, new SizeF(1, 1));

            Assert.Equal(new SizeF(3, 7), inReference);
            Assert.Equal(new SizeF(2, 3), inImageShift);
            // The server gets the matrix back in its own layout (transposed, second row negated).
            Assert.Equal("pix2ISVector 1 3 -2 -4 " + ServerMode, server.Requests.Single());
        }

        [Fact]
        public void AStagePositionIsFoundOnAnImageTakenInTemMode()
        {
            var server = new FakeServerCalibrations();
            var basicCalibration = new BasicCalibration(server, new CameraCalibration(server));
            var image = new MicroscopeImage { ReferenceTransformation = new PhysicalTransformation(new Matrix(1, 0, 0, 1, 0, 0), Unit.Meter) };
            image.MicroscopeData.Optics.ColumnOperatingMode = ColumnOperatingMode.TEM;
            image.MicroscopeData.Acquisition.Camera = new Camera { Name = "Ceta", Binning = new Point(2, 2) };
            image.MicroscopeData.Stage.Position = new StagePosition(10, 20, 0);

            // With the identity matrix, the server result (12, 24) added to the stage position
            // (10, 20) gives the expected (22, 44).
            var position = basicCalibration.GetStagePosition(TemContext(), image, new PointF(3, 4));

            // Binning 2 gives the pixel vector (6, 8); the server scales it by (2, 3).
            Assert.Equal((22.0, 44.0), (position.X, position.Y));
        }

        [Fact]
        public void TheServerModeFollowsTheOpticalAndProbeMode()
        {
            var holography = new MicroscopeImagingContext(TemContext()) { OpticalMode = OpticalMode.Holography, ProbeMode = ProbeMode.EfficientTruncated };
            var stem = new MicroscopeImagingContext(TemContext())
            {
                CameraName = "STEM", InstrumentMode = InstrumentMode.Stem, ProjectorMode = ProjectionMode.Diffraction, OpticalMode = OpticalMode.Preln,
            };

            // Holography with an EfficientTruncated probe maps to the undefined-probe holography
            // mode, and the STEM context with diffraction projection maps to NanoprobeSTEM.
            Assert.Equal(ModeTypes.MICROPROBE_HOLOGRAPHY_UNDEFINEDPROBE, Conversions.CalGetterModeType(holography));
            Assert.Equal(ModeTypes.NanoprobeSTEM, Conversions.CalGetterModeType(stem));
            // The same settings with TEM instrument mode have no server mode and throw.
            stem.InstrumentMode = InstrumentMode.Tem;
            Assert.Throws<CalibrationsAccessException>(() => Conversions.CalGetterModeType(stem));
            Assert.Throws<CalibrationsAccessException>(() => Conversions.ConvertEnum((MagnificationSeries)7));
        }
    }
}
