/*
 * Exercises the offline instrument through the public instrument interfaces: stage moves and
 * limits, camera acquisition and settings, magnification selection and column modes.
 * OfflineInstrumentFixture builds the instrument, installs it in OmpFactory and later disposes it
 * through OmpFactory. As a class fixture it gives every test in OfflineInstrumentTests the same
 * instrument, so stage position and column mode carry over between tests, and each test sets the
 * state it relies on. The dark-field test builds a second instrument from a modified copy of the
 * configuration.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.SharedObjects;
using Xunit;

namespace Rendario.Applications.Common.Omp.Offline.Tests
{
    /// <summary>
    /// The offline instrument as the program creates it: from the shipped OfflineOmp.config,
    /// handed to OmpFactory, disposed through it.
    /// </summary>
    public sealed class OfflineInstrumentFixture : IDisposable
    {
        public OfflineInstrumentFixture()
        {
            Instrument = OfflineInstrumentFactory.CreateOfflineInstrument();
            OmpFactory.SetInstrument(Instrument);
        }

        public IInstrument Instrument { get; }

        /// <summary>
        /// Disposal goes through OmpFactory, which holds the instrument installed by SetInstrument.
        /// </summary>
        public void Dispose() => OmpFactory.DisposeInstrument();
    }

    public class OfflineInstrumentTests : IClassFixture<OfflineInstrumentFixture>
    {
        private readonly IInstrument _instrument;

        public OfflineInstrumentTests(OfflineInstrumentFixture fixture)
        {
            _instrument = fixture.Instrument;
        }

        /// <summary>
        /// Looks the camera up by name on every use; Single throws if no camera, or more than one,
        /// carries that name.
        /// </summary>
        private ICameraDetector Ceta => _instrument.Acquisition.AvailableCameras.Single(c => c.Name == "BM-Ceta");

        [Fact]
        public void Stage_MovesOnlyTheMaskedAxesAndReportsThePosition()
        {
            var stage = _instrument.Column.Stage;
            // Moves all axes to the origin first because the shared instrument may have been left
            // elsewhere. Subscribing only after that move means the reported position comes from
            // the masked move.
            stage.Move(new StagePosition(0, 0, 0, 0, 0), false, StageAxisMask.AXIS_MASK_ALL);
            StagePosition? reported = null;
            stage.PositionChanged += (s, e) => reported = e.Data;

            // Z is asked to go to 5e-5 but is not in the mask, so it must stay at 0.
            stage.Move(new StagePosition(1e-4, -2e-4, 5e-5, 0, 0), false, StageAxisMask.X | StageAxisMask.Y);

            Assert.Equal(1e-4, stage.Position.X, 12);
            Assert.Equal(-2e-4, stage.Position.Y, 12);
            Assert.Equal(0, stage.Position.Z, 12);
            Assert.Equal(stage.Position.X, reported.Value.X, 12);
            // Once Move returns, the stage must be idle and must already have raised
            // PositionChanged with the new X.
            Assert.Equal(StageState.Idle, stage.State);
        }

        [Fact]
        public void Stage_RefusesAMoveOutsideItsLimits()
        {
            var stage = _instrument.Column.Stage;
            var before = stage.Position;

            // 5e-3 on X is expected to lie outside the stage limits, and the refused move must
            // leave X unchanged.
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                stage.Move(new StagePosition(5e-3, 0, 0, 0, 0), false, StageAxisMask.X));
            Assert.Equal(before.X, stage.Position.X, 12);
        }

        [Fact]
        public void Camera_AcquiresAnImageOfTheReadoutArea()
        {
            var acqParams = Ceta.GetDefaultAcqParams();
            // The readout area sets the image size: 512 by 256 gives a 512×256 raw image of 16
            // bits per pixel.
            acqParams.Readout.Area = new Rectangle(0, 0, 512, 256);

            var result = Ceta.AcquireImage(acqParams);

            Assert.Equal(new Size(512, 256), result.RawImage.Size);
            Assert.Equal(16, result.RawImage.Descriptor.Bits);
            // The result shares the instrument's own MetadataConverterHelper instance.
            Assert.Same(_instrument.MetadataConverterHelper, result.MetadataConverterHelper);
        }

        [Fact]
        public void CameraSettings_RoundTripThroughTheSharedAcquisition()
        {
            var acqParams = Ceta.GetDefaultAcqParams();
            // The second supported binning is expected to be 2×2, as the assertion on the shared
            // binning shows.
            acqParams.Readout.Binning = acqParams.Readout.SupportedBinnings[1];
            acqParams.Readout.Area = new Rectangle(0, 0, 1024, 1024);
            acqParams.Exposure.ExposureTime = 0.5;

            var shared = acqParams.ToSharedAcquisition();
            var restored = Ceta.GetDefaultAcqParams();
            // Restoring into fresh default parameters shows that the values come from the shared
            // acquisition, not from the object that produced it.
            restored.FromSharedAcquisition(shared);

            Assert.Equal(new Point(2, 2), shared.Camera.Binning);
            Assert.Equal(new Rectangle(0, 0, 1024, 1024), restored.Readout.Area);
            Assert.Equal(0.5, restored.Exposure.ExposureTime);
            Assert.Equal(2, (int)restored.Readout.Binning.X);
        }

        [Fact]
        public void CetaSettings_ExportTheirOwnFramesSummedAndNoiseReduction()
        {
            var acqParams = (ICetaAcqParams)Ceta.GetDefaultAcqParams();
            acqParams.FramesSummed = 5;
            acqParams.NoiseReduction = true;

            // Ceta-only settings travel in CameraSpecificInput under their own keys rather than in
            // the common camera fields.
            var input = acqParams.ToSharedAcquisition().Camera.CameraSpecificInput;

            Assert.Equal(5, input["CetaFramesSummed"]);
            Assert.Equal(true, input["CetaNoiseReductionEnabled"]);
        }

        [Fact]
        public void Magnification_AboveTheTableSelectsItsLargestEntry()
        {
            var projection = _instrument.Column.Optics.Projection;

            // 1e9 exceeds every table entry, so the largest magnification for the current
            // objective lens mode is chosen.
            projection.Magnification = 1e9;

            Assert.Equal(projection.GetTemMagnifications(_instrument.Column.Mode.ObjectiveLensMode).Values.Max(), projection.Magnification);
        }

        [Fact]
        public void CameraReadout_RefusesAnUnsupportedBinning()
        {
            var readout = Ceta.GetDefaultAcqParams().Readout;
            var before = readout.Binning;

            // 3×3 is not among the supported binnings; the setter throws and leaves the same
            // Binning instance in place.
            Assert.Throws<CameraAcqParamsException>(() => readout.Binning = new Resolution(3, 3));
            Assert.Same(before, readout.Binning);
        }

        [Fact]
        public void ColumnMode_SetToStemDiffractionReadsBack()
        {
            var column = _instrument.Column;
            column.Mode = new ColumnMode
            {
                ColumnOperatingMode = ColumnOperatingMode.Stem,
                ObjectiveLensMode = ObjectiveLensMode.Mag,
                ProjectorMode = ProjectorMode.Diffraction,
                ProbeMode = ProbeMode.Convergent,
                IlluminationProbeSubMode = IlluminationProbeSubMode.Probe,
                IlluminationMode = Rendario.SharedObjects.IlluminationMode.Normal,
            };

            var mode = column.Mode;

            // Setting the column to STEM also switches the instrument-level mode.
            Assert.Equal(InstrumentMode.Stem, _instrument.Mode);
            Assert.Equal(ColumnOperatingMode.Stem, mode.ColumnOperatingMode);
            Assert.Equal(ProjectorMode.Diffraction, mode.ProjectorMode);
            Assert.Equal(ObjectiveLensMode.Mag, mode.ObjectiveLensMode);
        }

        [Fact]
        public void ColumnMode_LeavesDispersiveDarkFieldForNormalIllumination()
        {
            // Dark-field sub-modes need a three-lens condenser, which the shipped configuration has not.
            var shipped = Path.Combine(Path.GetDirectoryName(typeof(OfflineInstrumentFactory).Assembly.Location), "OfflineOmp.config");
            // A uniquely named temporary copy of the shipped configuration, with a three-lens
            // condenser inserted before the closing root tag.
            var config = Path.Combine(Path.GetTempPath(), "OfflineOmp-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, File.ReadAllText(shipped).Replace("</OfflineOmpConfiguration>", "<CondenserLensSystem>ThreeCondenserLenses</CondenserLensSystem></OfflineOmpConfiguration>"));
            // This instrument is separate from the fixture's and is not installed in OmpFactory.
            // The file is deleted as soon as the instrument has been created.
            var column = OfflineInstrumentFactory.CreateOfflineInstrument(config).Column;
            File.Delete(config);
            var mode = new ColumnMode { ColumnOperatingMode = ColumnOperatingMode.Tem, ObjectiveLensMode = ObjectiveLensMode.Mag, ProjectorMode = ProjectorMode.Imaging, IlluminationMode = Rendario.SharedObjects.IlluminationMode.HighDispersionHdf };
            column.Mode = mode;
            Assert.Equal(Rendario.SharedObjects.IlluminationMode.HighDispersionHdf, column.Mode.IlluminationMode);

            // The same ColumnMode object is changed and assigned again; only its illumination mode
            // differs.
            mode.IlluminationMode = Rendario.SharedObjects.IlluminationMode.Normal;
            column.Mode = mode;

            Assert.Equal(Rendario.SharedObjects.IlluminationMode.Normal, column.Mode.IlluminationMode);
        }
    }
}
