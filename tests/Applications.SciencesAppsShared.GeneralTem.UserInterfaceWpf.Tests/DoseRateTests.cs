using System.Drawing;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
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

        [Theory]
        [InlineData("BM-Falcon", true)]
        [InlineData("BM-Ceta", false)]
        public async Task Dose_rate_service_measures_the_camera_dose_rate_per_pixel_and_per_square_angstrom(string camera, bool counting)
        {
            var presets = _offline.Presets(camera, 1);
            presets.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.ElectronCountingEnabled, counting);
            var cameraCalibration = new Mock<ICameraCalibration>();
            cameraCalibration.Setup(c => c.GetPhysicalPixelSize(It.IsAny<IMicroscopeImagingContext>())).Returns(new SizeF(1e-10f, 2e-10f));
            cameraCalibration.Setup(c => c.GetCountsToElectrons(camera, It.IsAny<int>(), It.IsAny<int>())).Returns(0.5);
            var calibrations = Mock.Of<ICalibrationService>(c => c.CameraCalibration == cameraCalibration.Object);
            var status = new StatusUpdateService();
            var locks = new InstrumentLockService();
            var valves = new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, status);
            var service = new DoseRateService(presets, status, locks, _offline.Microscope, calibrations, new TaskExecutionService(_offline.Provider), valves);
            MeasuredDoseRateValue notified = null;
            service.MeasuredDoseRateUpdated += (s, e) => notified = e;

            Assert.True(await service.MeasureDoseRateAndNotify(_offline.Camera<ICameraDetector>(camera)));

            Assert.Equal(camera, notified.CameraName);
            Assert.True(notified.MeasuredDosePerPixelPerSecond > 0);
            Assert.Equal(0.5, notified.MeasuredDosePerAngstromSquarePerSecond / notified.MeasuredDosePerPixelPerSecond, 4);
            cameraCalibration.Verify(c => c.GetCountsToElectrons(camera, It.IsAny<int>(), It.IsAny<int>()), counting ? Times.Never() : Times.Once());
            Assert.False(locks.IsLocked());
        }
    }
}
