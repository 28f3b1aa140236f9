/*
 * Exercises the optics settings view model and the acquisition-and-optics view model against the
 * offline instrument and XML preset files in the fixture's folder. Reading optics copies
 * instrument state into the view model and the current preset, and setting optics writes the
 * selection back to the instrument. A linked preset mirrors the optics of its anchor and can only
 * be edited through the anchor. The last test builds the whole acquisition screen, acquires a
 * preview, moves the stage from a point on it and clears the display. Create wires the optics view
 * model and its settings service the same way for each test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.GeneralTem.UseCases;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Utilities;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    public class OpticsSettingsTests : IClassFixture<OfflineMicroscope>
    {
        private readonly OfflineMicroscope _offline;

        public OpticsSettingsTests(OfflineMicroscope offline)
        {
            _offline = offline;
        }

        [Fact]
        public async Task Optics_settings_view_model_reads_the_preset_from_the_instrument_and_applies_it()
        {
            var presets = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf("optics.xml"), "Acquisition");
            var locks = new InstrumentLockService();
            var (viewModel, settings) = Create(presets, locks);
            var illumination = _offline.Instrument.Column.Optics.Illumination;
            var projection = _offline.Instrument.Column.Optics.Projection;
            // Instrument state is set directly before GetOptics, using entries from the option
            // lists so the values read back can be matched against them.
            illumination.IlluminatedAreaDiameter = 2e-6;
            illumination.SpotSizeIndex = (uint)viewModel.SpotSizeOptions[1];
            projection.Magnification = settings.MagnificationOptions[2];

            viewModel.GetOpticsCommand.Execute(null);

            Assert.Equal(viewModel.SpotSizeOptions[1], viewModel.SelectedSpotSize);
            Assert.Equal(settings.MagnificationOptions[2], viewModel.SelectedMagnification);
            // Reading optics also stores the spot index in the Acquisition preset, not only in the
            // view model.
            Assert.Equal(viewModel.SpotSizeOptions[1], presets.Get("Acquisition").Optics.SpotIndex);

            viewModel.SelectedSpotSize = viewModel.SpotSizeOptions.Last();
            viewModel.SelectedMagnification = viewModel.MagnificationOptions.Last();
            // SetOptics runs asynchronously; once it completes, the instrument must carry both
            // selections and the lock must be free.
            await viewModel.SetOpticsCommand.ExecuteAsync();

            Assert.Equal((uint)viewModel.SpotSizeOptions.Last(), illumination.SpotSizeIndex);
            Assert.Equal(viewModel.MagnificationOptions.Last(), projection.Magnification);
            Assert.False(locks.IsLocked());
        }

        [Fact]
        public void Optics_of_a_linked_preset_follow_the_anchor_preset_and_only_the_anchor_edits_them()
        {
            // Two presets in one file; the test expects Atlas to follow the optics of Data
            // Acquisition.
            var presets = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf("linked.xml"), "Data Acquisition", "Atlas");
            presets.Get("Data Acquisition").Optics.SpotIndex = 3;
            // Loading Atlas before the view model is built makes it the preset the view model
            // starts on.
            presets.Load("Atlas");
            var (viewModel, _) = Create(presets, new InstrumentLockService());

            // Once linked, the view model shows the anchor's spot index 3 and blocks editing while
            // Atlas is loaded.
            viewModel.AreSettingsLinked = true;

            Assert.Equal(3, viewModel.SelectedSpotSize);
            Assert.False(viewModel.IsChangeAllowed);

            // After switching to the anchor, editing is allowed, and a new spot index must reach
            // the linked Atlas preset as well.
            presets.Load("Data Acquisition");
            viewModel.SelectedSpotSize = 5;

            Assert.True(viewModel.IsChangeAllowed);
            Assert.Equal(5, presets.Get("Atlas").Optics.SpotIndex);
        }

        [Fact]
        public async Task Acquisition_and_optics_settings_view_model_acquires_a_preview_with_the_preset_camera_and_moves_the_stage_on_it()
        {
            var presets = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf("preview.xml"), "Acquisition");
            // A 256×256 readout at binning 1 sets the image size checked after acquisition; the
            // camera name matches the only camera the allowed-cameras helper accepts below.
            presets.Get("Acquisition").Acquisition.Camera = new Rendario.SharedObjects.Camera { Name = "BM-Ceta", ExposureTime = 0.5, Binning = new System.Drawing.Point(1, 1), ReadoutArea = new System.Drawing.Rectangle(0, 0, 256, 256) };
            // The repository and the option services wrap the same configuration service, so the
            // camera set above is what the acquisition reads.
            var repository = new MicroscopeConfigRepository(presets);
            var status = new StatusUpdateService();
            var locks = new InstrumentLockService();
            var execution = new TaskExecutionService(_offline.Provider);
            var inputOptions = new MicroscopeSettingsInputOptionsService(presets);
            var (opticsViewModel, optics) = Create(presets, locks);
            var valves = new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, status);
            var healthMonitor = new ApplicationHealthMonitorEvents();
            var selector = new AcquireImageSelector(new FractionationImageAcquisitionService(execution, status, presets, locks, healthMonitor, new AcquireImageTaskFactory()),
                new ImageAcquisitionService(execution, status, presets, locks, new DirectoryHelper(), _offline.Microscope, healthMonitor, valves, new AcquireImageTaskFactory()),
                new DiffractionImageAcquisitionService(execution, status, presets, locks, null, valves, new AcquireImageTaskFactory()));
            var doseRate = new DoseRateService(repository, status, locks, _offline.Microscope, new CalibrationService(), execution, valves);
            var fractionation = new FractionationConfiguration(1.0, new Dictionary<string, FractionationCameraConfiguration>());
            var cameraModels = new CameraModelFactory(_offline.Microscope, repository, status, new FractionCalculator(status, fractionation), new FalconECRevisorService(repository, _offline.Microscope),
                new CetaExposureTimeRevisorService(), new CetaFRevisorService(repository, _offline.Microscope), new ConfigHelper());
            var context = new SynchronizationContext();
            // Only BM-Ceta is allowed, matching the camera in the preset.
            var cameras = new CameraSelectionViewModel(context, repository, new CameraService(repository, cameraModels, _offline.Microscope, new AllowedCamerasHelper(new[] { "BM-Ceta" })),
                new CameraViewModelFactory(repository, doseRate, new DoseInformationBoundaryValueCalculator(fractionation), locks, optics, inputOptions, status));
            var task = new AcquisitionAndOpticsSettingsTask(new AcquisitionImageDataView(new ImageDataModelFactory()), selector, new MoveStageOperations(execution), doseRate, optics, locks);
            var viewModel = new AcquisitionAndOpticsSettingsTaskViewModel(context, task, new ImageExporter(), locks, new PresetSelectionViewModel(context, repository, presets), cameras,
                opticsViewModel, _offline.Microscope, status, inputOptions);

            await viewModel.AcquireImageCommand.ExecuteAsync();

            var image = task.ImageDataView.DisplayedImage.MicroscopeImage;
            Assert.Equal(new System.Drawing.Size(256, 256), image.Size);
            // The displayed and integrated views are expected to hold the very same image
            // instance.
            Assert.Same(image, task.ImageDataView.IntegratedImage.MicroscopeImage);
            // Both the in-progress flag and the lock must be cleared once the command has
            // finished.
            Assert.False(viewModel.IsAcquisitionInProgress || locks.IsLocked());

            var stage = _offline.Instrument.Column.Stage.Position;
            // The test expects a move to image point (0,0) to change the stage X position.
            viewModel.MoveStageCommand.Execute(new System.Windows.Point(0, 0));

            Assert.NotEqual(stage.X, _offline.Instrument.Column.Stage.Position.X);
            viewModel.ClearDisplayCommand.Execute(null);
            // Clearing the display leaves no displayed image.
            Assert.Null(task.ImageDataView.DisplayedImage.MicroscopeImage);
        }

        /// <summary>
        /// Builds the optics view model and its settings service over the given presets and lock
        /// service; each call makes its own status service and input options, so callers needing
        /// those shared elsewhere build them separately, as the preview test does for input
        /// options.
        /// </summary>
        private (OpticsSettingsViewModel, OpticsSettingsService) Create(ModuleConfigurationService<MicroscopeSettings> presets, InstrumentLockService locks)
        {
            var status = new StatusUpdateService();
            var inputOptions = new MicroscopeSettingsInputOptionsService(presets);
            var opticsService = new MicroscopeOpticsService(presets, _offline.Microscope, new TaskExecutionService(_offline.Provider), status, locks);
            var settings = new OpticsSettingsService(presets, opticsService, inputOptions, _offline.Microscope, _offline.Provider);
            // The settings service is returned too, because tests read its MagnificationOptions or
            // pass it on to other models as their optics service.
            return (new OpticsSettingsViewModel(new SynchronizationContext(), settings, status, locks, inputOptions), settings);
        }
    }
}
