/*
 * Checks dose-rate measurement on the offline instrument, first through the dose-rate service
 * alone and then through the dose-rate view model wired to a fractionating Falcon camera model.
 * Both tests take the instrument from the shared OfflineMicroscope fixture and give each test its
 * own preset file. They replace the camera calibration with a mock, so the pixel size, and with it
 * the per-square-angstrom figure, is fixed. The service test also checks that no instrument lock
 * is left held, and the view model test checks the dose, its bounds and the exposure time written
 * back for a new dose.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UseCases;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Moq;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    public class DoseRateTests : IClassFixture<OfflineMicroscope>
    {
        private readonly OfflineMicroscope _offline;

        public DoseRateTests(OfflineMicroscope offline)
        {
            _offline = offline;
        }

        /// <summary>
        /// Runs once in counting mode and once without, because the two modes differ in whether the
        /// counts-to-electrons factor is asked for.
        /// </summary>
        [Theory]
        [InlineData("BM-Falcon", true)]
        [InlineData("BM-Ceta", false)]
        public async Task Dose_rate_service_measures_the_camera_dose_rate_per_pixel_and_per_square_angstrom(string camera, bool counting)
        {
            var presets = _offline.Presets(camera, 1);
            presets.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.ElectronCountingEnabled, counting);
            var cameraCalibration = new Mock<ICameraCalibration>();
            // Read in metres, a pixel of 1e-10 by 2e-10 is 1 Å by 2 Å, an area of 2 Å², which
            // fixes the ratio checked below.
            cameraCalibration.Setup(c => c.GetPhysicalPixelSize(It.IsAny<IMicroscopeImagingContext>())).Returns(new SizeF(1e-10f, 2e-10f));
            cameraCalibration.Setup(c => c.GetCountsToElectrons(camera, It.IsAny<int>(), It.IsAny<int>())).Returns(0.5);
            var calibrations = Mock.Of<ICalibrationService>(c => c.CameraCalibration == cameraCalibration.Object);
            var status = new StatusUpdateService();
            var locks = new InstrumentLockService();
            var valves = new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, status);
            var service = new DoseRateService(presets, status, locks, _offline.Microscope, calibrations, new TaskExecutionService(_offline.Provider), valves);
            // Set by the event handler; it stays null if MeasuredDoseRateUpdated is never raised,
            // and the checks below then fail on the null.
            MeasuredDoseRateValue notified = null;
            service.MeasuredDoseRateUpdated += (s, e) => notified = e;

            Assert.True(await service.MeasureDoseRateAndNotify(_offline.Camera<ICameraDetector>(camera)));

            Assert.Equal(camera, notified.CameraName);
            Assert.True(notified.MeasuredDosePerPixelPerSecond > 0);
            // Per-Å² over per-pixel is one over the pixel area: 1 / 2 Å² = 0.5, compared to four
            // decimal places.
            Assert.Equal(0.5, notified.MeasuredDosePerAngstromSquarePerSecond / notified.MeasuredDosePerPixelPerSecond, 4);
            // The counts-to-electrons factor must be asked for exactly once without counting and
            // never with counting.
            cameraCalibration.Verify(c => c.GetCountsToElectrons(camera, It.IsAny<int>(), It.IsAny<int>()), counting ? Times.Never() : Times.Once());
            // No instrument lock may be left held once the measurement has finished.
            Assert.False(locks.IsLocked());
        }

        [Fact]
        public async Task Dose_rate_view_model_measures_the_camera_and_gives_the_exposure_dose_and_its_bounds()
        {
            // An exposure time of 2 is the factor between the measured rate and the exposure dose
            // checked below.
            var presets = _offline.Presets("BM-Falcon", 2);
            presets.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.ElectronCountingEnabled, true);
            var cameraCalibration = Mock.Of<ICameraCalibration>(c => c.GetPhysicalPixelSize(It.IsAny<IMicroscopeImagingContext>()) == new SizeF(1e-10f, 1e-10f));
            var calibrations = Mock.Of<ICalibrationService>(c => c.CameraCalibration == cameraCalibration);
            // Fractionation bounds for the Falcon only: the lower end of the below-optimal range
            // (1) and the upper end of the above-optimal range (9) are the dose bounds the view
            // model is expected to show.
            var fractionation = new FractionationConfiguration(1, new Dictionary<string, FractionationCameraConfiguration>
            {
                ["BM-Falcon"] = new FractionationCameraConfiguration
                {
                    CountedModeBelowOptimalRange = new UseCases.Range(1, 2),
                    CountedModeAboveOptimalRange = new UseCases.Range(8, 9)
                }
            });
            var status = new StatusUpdateService();
            var locks = new InstrumentLockService();
            var doseRate = new DoseRateService(presets, status, locks, _offline.Microscope, calibrations, new TaskExecutionService(_offline.Provider),
                new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, status));
            var cameras = new CameraModelFactory(_offline.Microscope, presets, status, new FractionCalculator(status, fractionation), new FalconECRevisorService(presets, _offline.Microscope),
                new CetaExposureTimeRevisorService(), new CetaFRevisorService(presets, _offline.Microscope), new ConfigHelper());
            // The cast holds only if the factory builds a fractionating model for this detector;
            // this model is where the measured rate and the dose are expected to appear.
            var camera = (ITFSFractionatingCamera)cameras.CreateCameraModel(_offline.Camera<ICameraDetector>("BM-Falcon"));
            // A separate preset file for the optics side, so the optics service does not share the
            // dose-rate presets.
            var presetOptics = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf("dose-optics.xml"), "Acquisition");
            var optics = new OpticsSettingsService(presetOptics, new MicroscopeOpticsService(presetOptics, _offline.Microscope, new TaskExecutionService(_offline.Provider), status, locks),
                new MicroscopeSettingsInputOptionsService(presetOptics), _offline.Microscope, _offline.Provider);
            var viewModel = new DoseRateViewModel(new SynchronizationContext(), doseRate, camera, new DoseInformationBoundaryValueCalculator(fractionation), locks, optics, presets);

            await viewModel.MeasureDoseCommand.ExecuteAsync();

            var rate = viewModel.MeasuredDoseRateValue.MeasuredDosePerAngstromSquarePerSecond;
            Assert.True(rate > 0);
            Assert.Same(viewModel.MeasuredDoseRateValue, camera.MeasuredDoseRate);
            // Dose is rate times exposure time, here rate × 2, compared to six decimal places.
            Assert.Equal(2 * rate, camera.Dose.Value, 6);
            Assert.Equal(1, viewModel.DoseInformationDataModel.MinimumValue);
            Assert.Equal(9, viewModel.DoseInformationDataModel.MaximumValue);

            // Going the other way, a dose of 3 × rate at the same rate implies an exposure time of
            // 3, which the camera model is expected to write to the preset.
            camera.HandleDoseChange(3 * rate);

            Assert.Equal(3, presets.GetMicroscopeSetting<double>(MicroscopeConfigPropertyKeys.CameraExposureTime), 6);
        }
    }
}
