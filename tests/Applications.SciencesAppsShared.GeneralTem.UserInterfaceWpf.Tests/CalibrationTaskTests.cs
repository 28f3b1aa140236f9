/*
 * Integration tests for general TEM calibrations, preview acquisition, atlas optics alignment and
 * image filters, run against an offline microscope that an xUnit class fixture shares across the
 * tests. Helpers create presets in a freshly named configuration folder, wire view models and
 * tasks to the offline instrument, and turn task events into awaitable tasks. Each wait is bounded
 * by a 60-second timeout. Tests drive commands as a user would, then check stored calibration
 * values, status text, reported errors and, in most cases, that the lock service is free again.
 * The last tests start the GeneralTem module in containers of their own to check that settings
 * persist across starts and feed the filters comparison.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Collections.Generic;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.GeneralTem.Common.Services;
using Applications.SciencesAppsShared.GeneralTem.UseCases.AtlasOpticsAlignment;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Epu.GeneralTem.UserInterfaceWpf;
using Microsoft.Practices.Unity;
using Moq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;
using CalibrateI0Task = Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.CalibrateI0Task;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    /// <summary>
    /// The fixture is created once and shared by all tests in the class; the class itself is built
    /// anew for each test.
    /// </summary>
    public class CalibrationTaskTests : IClassFixture<OfflineMicroscope>
    {
        /// <summary>
        /// Each wait races its task against a delay of this length, so a hang makes Assert.Same
        /// fail instead of blocking the run.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
        private readonly OfflineMicroscope _offline;
        /// <summary>
        /// New for each test instance, so MessageReported handlers and lock state added by one test
        /// do not reach another.
        /// </summary>
        private readonly StatusUpdateService _status = new StatusUpdateService();
        private readonly InstrumentLockService _locks = new InstrumentLockService();

        public CalibrationTaskTests(OfflineMicroscope offline)
        {
            _offline = offline;
        }

        /// <summary>
        /// Presets that acquire on the offline Ceta, each at its low magnification.
        /// </summary>
        private MicroscopeConfigRepository Presets(params (string Name, double Magnification)[] presets)
        {
            // A fresh GUID name ("N" gives 32 hex digits with no hyphens) per call keeps one
            // call's configuration folder apart from another's; the preset names are the
            // configuration's entries.
            var configuration = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf(Guid.NewGuid().ToString("N")), presets.Select(p => p.Name).ToArray());
            foreach (var preset in presets)
            {
                var settings = configuration.Get(preset.Name);
                settings.DisplayName = preset.Name;
                // Every preset uses BM-Ceta with a 512 x 512 readout at binning 1, the image size
                // that the filters test later checks.
                settings.Acquisition.Camera = new Rendario.SharedObjects.Camera
                {
                    Name = "BM-Ceta", ExposureTime = 0.5, Binning = new System.Drawing.Point(1, 1), ReadoutArea = new System.Drawing.Rectangle(0, 0, 512, 512),
                };
                settings.Optics.TemMagnification.NominalMagnification = preset.Magnification;
            }

            return new MicroscopeConfigRepository(configuration);
        }

        private CalibrateI0TaskViewModel CalibrateI0(MicroscopeConfigRepository presets)
        {
            var i0Presets = new I0PresetService(presets);
            var valves = new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, _status);
            var task = new CalibrateI0Task(presets, _status, _locks, null, new ImageDataModelFactory(), new TaskExecutionService(_offline.Provider),
                new MoveStageOperations(new TaskExecutionService(_offline.Provider)), new StagePositionDataModelFactory(), i0Presets, valves, new AcquireImageTaskFactory());
            // Every preset is made an I0 preset, allowed to measure at the stage's present
            // position with a diameter of 1e-6, so CalibrateAll has all of them to measure.
            foreach (var preset in presets.GetAvailablePresets().Keys)
            {
                presets.SetMicroscopeSetting(preset, MicroscopeConfigPropertyKeys.OptionsIsI0MeasurementAllowed, true);
                presets.GetSettingsForPreset(preset).DirectCalibrations.I0.MeasurementPosition = _offline.Instrument.Column.Stage.Position;
                presets.GetSettingsForPreset(preset).DirectCalibrations.I0.MeasurementDiameter = 1e-6;
            }

            return new CalibrateI0TaskViewModel(null, task, i0Presets, _locks, new ImageExporter(), _offline.Microscope);
        }

        private static Task Ended(ICalibrateI0Task task)
        {
            // Completes the first time CurrentlyRunningTask changes while CanStop is false;
            // TrySetResult makes later notifications harmless, and the handler is never removed.
            var ended = new TaskCompletionSource<bool>();
            task.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "CurrentlyRunningTask" && !task.CanStop)
                {
                    ended.TrySetResult(true);
                }
            };
            return ended.Task;
        }

        [Fact]
        public async Task Calibrate_I0_view_model_measures_every_I0_preset_on_the_offline_camera_and_shows_the_calibration()
        {
            var presets = Presets(("Hole", 940), ("Data", 2300));
            var viewModel = CalibrateI0(presets);
            // Subscribed before the command runs, so the end cannot be signalled before the
            // handler exists.
            var ended = Ended(viewModel.Task);
            Assert.Equal("no calibration", viewModel.Task.Status);
            Assert.True(viewModel.CalibrateAllCommand.CanExecute(null));

            viewModel.CalibrateAllCommand.Execute(null);
            Assert.True(viewModel.StopCommand.CanExecute(null));
            // WhenAny returns whichever task finishes first; Assert.Same succeeds only if the run
            // ended within the timeout.
            Assert.Same(ended, await Task.WhenAny(ended, Task.Delay(Timeout)));

            // An I0 value above zero marks a measured preset; an unmeasured one stays at 0, as the
            // stop test shows.
            Assert.All(new[] { "Hole", "Data" }, p => Assert.True(presets.GetSettingsForPreset(p).DirectCalibrations.I0.Value > 0));
            // The status is refreshed on the task's thread right after the running task is cleared.
            SpinWait.SpinUntil(() => viewModel.Task.Status.StartsWith("calibrated "), Timeout);
            Assert.StartsWith("calibrated " + DateTime.Now.ToString("yyyy-MM-dd"), viewModel.Task.Status);
            Assert.NotNull(viewModel.Task.ImageData.MicroscopeImage);
            Assert.True(viewModel.Task.CircleDiameter > 0);
            Assert.True(viewModel.CalibrateAllCommand.CanExecute(null));
            Assert.False(_locks.IsLocked());
        }

        [Fact]
        public async Task Calibrate_I0_stopped_after_the_first_preset_leaves_the_others_unmeasured_and_frees_the_instrument()
        {
            var presets = Presets(("Hole", 940), ("Data", 2300));
            var viewModel = CalibrateI0(presets);
            var ended = Ended(viewModel.Task);
            // The stop is issued as soon as the first image arrives, so only the first preset,
            // "Hole", is measured and "Data" keeps 0.
            viewModel.Task.ImageData.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(IImageDataModel.MicroscopeImage) && viewModel.Task.ImageData.MicroscopeImage != null)
                {
                    viewModel.StopCommand.Execute(null);
                }
            };

            viewModel.CalibrateAllCommand.Execute(null);
            Assert.Same(ended, await Task.WhenAny(ended, Task.Delay(Timeout)));

            Assert.True(presets.GetSettingsForPreset("Hole").DirectCalibrations.I0.Value > 0);
            Assert.Equal(0, presets.GetSettingsForPreset("Data").DirectCalibrations.I0.Value);
            // Stop is not available once the run has ended.
            Assert.False(viewModel.StopCommand.CanExecute(null));
            Assert.False(_locks.IsLocked());
        }

        private CalibrateImageShiftsTaskViewModel CalibrateImageShifts(MicroscopeConfigRepository presets, IHealthMonitorExecutionEvents healthMonitor)
        {
            var task = new CalibrateImageShiftsTask(presets, new ImageShiftsPresetService(presets), _locks, _status, null, new ImageDataModelFactory(),
                new AcquireImageTaskFactory(), new ApplicationHealthMonitorEvents(), healthMonitor);
            return new CalibrateImageShiftsTaskViewModel(null, task, _locks, new ImageExporter());
        }

        private static Task Until(ICalibrateImageShiftsTask task, Func<bool> condition)
        {
            // Completes the first time the condition holds after a StateChanged or PropertyChanged
            // event; the condition is not tested at subscription, so only a later event can
            // complete it.
            var reached = new TaskCompletionSource<bool>();
            void Check(object s, EventArgs e)
            {
                if (condition())
                {
                    reached.TrySetResult(true);
                }
            }

            task.StateChanged += Check;
            task.PropertyChanged += (s, e) => Check(s, e);
            return reached.Task;
        }

        [Fact]
        public async Task Calibrate_image_shifts_view_model_stores_the_shift_between_the_confirmed_feature_positions()
        {
            var presets = Presets(("Atlas", 115), ("Hole", 1300));
            var healthMonitor = new Mock<IHealthMonitorExecutionEvents>();
            var viewModel = CalibrateImageShifts(presets, healthMonitor.Object);
            var task = viewModel.Task;
            // The task is waiting for the user when it can proceed and already holds a low
            // magnification point.
            var asked = Until(task, () => task.CanProceed && task.LmPoint.HasValue);

            viewModel.StartCalibrationCommand.Execute(null);
            Assert.Same(asked, await Task.WhenAny(asked, Task.Delay(Timeout)));
            // Every image in the collection shows its marker for the user to place.
            Assert.True(viewModel.ImageDataCollection.All(m => m.ShowMarker));
            Assert.NotNull(task.LmImage.MicroscopeImage);
            Assert.Equal("Hole", task.HmImage.Label);

            // The user moves the low magnification marker 10 pixels right and 20 down of the image centre.
            var lm = task.LmImage.MicroscopeImage;
            // Width / 2 is integer division; with the 512 x 512 readout the centre is (256, 256)
            // and the marker goes to (266, 276).
            viewModel.ImageDataCollection.Single(m => m.ImageDataModel == task.LmImage).MarkerPoint = new Point(lm.Size.Width / 2 + 10, lm.Size.Height / 2 + 20);
            var ended = Until(task, () => task.CanStart);
            viewModel.ProceedCommand.Execute(null);
            Assert.Same(ended, await Task.WhenAny(ended, Task.Delay(Timeout)));

            // The expected shift is the marker offset in pixels times the X pixel size, on both
            // axes; for example, a pixel size of 1e-9 gives a width of 1e-8 and a height of 2e-8,
            // compared to 12 decimal places.
            double pixelSize = lm.SpatialScale.Value.PixelSize.X;
            var shift = presets.GetSettingsForPreset("Hole").DirectCalibrations.ImageShift;
            Assert.Equal(10 * pixelSize, shift.Width, 12);
            Assert.Equal(20 * pixelSize, shift.Height, 12);
            // Moq checks that the calibrated event was raised exactly once, for the "Hole" preset.
            healthMonitor.Verify(h => h.RaiseImageShiftCalibrationCalculated(It.Is<ImageShiftCalibrationEventArgs>(e => e.PresetName == "Hole")), Times.Once());
            Assert.False(_locks.IsLocked());
        }

        [Fact]
        public async Task Calibrate_image_shifts_stopped_while_it_waits_for_the_user_stores_nothing()
        {
            var presets = Presets(("Atlas", 115), ("Hole", 1300));
            var viewModel = CalibrateImageShifts(presets, new ApplicationHealthMonitorEvents());
            var task = viewModel.Task;
            var asked = Until(task, () => task.CanProceed && task.LmPoint.HasValue);
            viewModel.StartCalibrationCommand.Execute(null);
            Assert.Same(asked, await Task.WhenAny(asked, Task.Delay(Timeout)));
            // Created only after the prompt was reached, so it waits for the lock to be freed by
            // the stop.
            var ended = Until(task, () => !_locks.IsLocked());

            viewModel.StopCalibrationCommand.Execute(null);
            Assert.Same(ended, await Task.WhenAny(ended, Task.Delay(Timeout)));

            // No shift is stored, the task can start again and the low magnification image is
            // cleared.
            Assert.True(presets.GetSettingsForPreset("Hole").DirectCalibrations.ImageShift.IsEmpty);
            Assert.True(task.CanStart);
            Assert.Null(task.LmImage.MicroscopeImage);
        }

        [Fact]
        public async Task A_failed_I0_and_a_failed_image_shift_calibration_tell_the_user_why()
        {
            var errors = new List<string>();
            // Only error-severity messages are collected, so the assertions below compare exact
            // error lists.
            _status.MessageReported += (s, e) =>
            {
                if (e.Severity == MessageSeverity.Error)
                {
                    errors.Add(e.Message);
                }
            };
            // An I0 preset whose camera the instrument does not have.
            var presets = Presets(("Hole", 940));
            // The camera name is changed after the presets are built, so the I0 task tries to
            // acquire with a camera the instrument lacks.
            presets.GetSettingsForPreset("Hole").Acquisition.Camera.Name = "No such camera";
            var i0 = CalibrateI0(presets);
            var ended = Ended(i0.Task);
            i0.CalibrateAllCommand.Execute(null);
            Assert.Same(ended, await Task.WhenAny(ended, Task.Delay(Timeout)));
            Assert.Equal(0, presets.GetSettingsForPreset("Hole").DirectCalibrations.I0.Value);
            // Exactly one error, and the preset's I0 value stays at 0.
            Assert.Equal(new[] { "No camera 'No such camera' to acquire with." }, errors);

            // The reference preset is the only one, so it is the one to calibrate.
            errors.Clear();
            var shifts = CalibrateImageShifts(Presets(("Atlas", 115)), new ApplicationHealthMonitorEvents()).Task;
            var shiftEnded = Until(shifts, () => shifts.CanStart && !_locks.IsLocked());
            // Started on the task itself; with one preset the run has to end at once with the lock
            // free and a single error.
            shifts.CalibrateImageShiftStart();
            Assert.Same(shiftEnded, await Task.WhenAny(shiftEnded, Task.Delay(Timeout)));
            Assert.Equal(new[] { "An image shift calibration needs a reference preset and a preset to calibrate." }, errors);
        }

        [Fact]
        public async Task Preview_acquisition_selector_acquires_with_the_selected_service_and_the_current_preset()
        {
            // One "Hole" preset with a 256 x 128 readout, so the acquired image's size shows which
            // settings were used.
            var configuration = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf(Guid.NewGuid().ToString("N")), "Hole");
            configuration.Get("Hole").Acquisition.Camera = new Rendario.SharedObjects.Camera
            {
                Name = "BM-Ceta", ExposureTime = 0.5, Binning = new System.Drawing.Point(1, 1), ReadoutArea = new System.Drawing.Rectangle(0, 0, 256, 128),
            };
            var execution = new TaskExecutionService(_offline.Provider);
            var healthMonitor = new Mock<IHealthMonitorPreparationEvents>();
            var valves = new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, _status);
            var factory = new AcquireImageTaskFactory();
            using (var selector = new AcquireImageSelector(
                       new FractionationImageAcquisitionService(execution, _status, configuration, _locks, healthMonitor.Object, factory),
                       new ImageAcquisitionService(execution, _status, configuration, _locks, new DirectoryHelper(), _offline.Microscope, healthMonitor.Object, valves, factory),
                       new DiffractionImageAcquisitionService(execution, _status, configuration, _locks, null, valves, factory)))
            {
                var statuses = new List<ImageAcquisitionStatus>();
                ImageAcquiredEventArgs acquired = null;
                selector.ImageAcquisitionStatusChanged += (s, e) => statuses.Add(e);
                selector.ImageAcquired += (s, e) => acquired = e;

                // Before any source is switched, the call raises neither ImageAcquired nor a
                // status event, as the later assertion on the status list confirms.
                await selector.AcquireImageAsync();
                Assert.Null(acquired);

                selector.SwitchImageSource(ImageSourceServiceSelectionEnum.SingleImageAcquisition);
                await selector.AcquireImageAsync();
                Assert.Equal(new System.Drawing.Size(256, 128), acquired.MicroscopeImage.Size);
                // The single image acquisition reports exactly Started and then Ended.
                Assert.Equal(new[] { ImageAcquisitionStatus.Started, ImageAcquisitionStatus.Ended }, statuses.ToArray());
                // The preview event carries the configuration's only preset name, exactly once.
                healthMonitor.Verify(h => h.RaisePreviewAcquired("Hole"), Times.Once());

                selector.SwitchImageSource(ImageSourceServiceSelectionEnum.FractionDataAcquisition);
                await selector.AcquireImageAsync();
                // The fraction data acquisition's image is the integrated image of its preview
                // set.
                Assert.Same(acquired.MicroscopeImage, acquired.PreviewMicroscopeImageSet.IntegratedImage);
                Assert.False(_locks.IsLocked());
            }
        }

        [Fact]
        public async Task Atlas_optics_alignment_shifts_the_image_to_the_marker_and_keeps_the_accepted_shift_in_the_atlas_preset()
        {
            var presets = Presets(("Atlas", 115));
            var projection = _offline.Instrument.Column.Optics.Projection;
            // Starting from zero image shift means the expected values follow from the marker
            // offset alone.
            projection.ImageShift = System.Drawing.SizeF.Empty;
            var useCase = new AtlasOpticsAlignmentUseCase(presets, new TaskExecutionService(_offline.Provider), _locks, _status, new AcquireImageTaskFactory());
            var viewModel = new AtlasOpticsAlignmentTaskViewModel(null, new AtlasOpticsAlignmentTask(_status, new ImageDataModelFactory(), useCase), _offline.Microscope, new ImageExporter(), _locks);
            Assert.Equal("Not aligned", viewModel.AlignmentStatus);
            Assert.False(viewModel.AcceptCommand.CanExecute(null));

            await viewModel.AcquireCommand.ExecuteAsync();
            Assert.Equal("Aligning", viewModel.AlignmentStatus);
            var image = viewModel.Task.Image.MicroscopeImage;
            double pixelSize = image.SpatialScale.Value.PixelSize.X;
            // The marker moves (+10, -20) pixels from the centre, and the projection's image shift
            // becomes (-10, +20) pixels times the pixel size, compared to 9 decimal places.
            viewModel.ImageShiftOnImage = new Point(image.Size.Width / 2 + 10, image.Size.Height / 2 - 20);
            Assert.Equal(-10 * pixelSize, projection.ImageShift.Width, 9);
            Assert.Equal(20 * pixelSize, projection.ImageShift.Height, 9);
            Assert.True(viewModel.AcceptCommand.CanExecute(null));
            viewModel.AcceptCommand.Execute(null);

            Assert.Equal("Aligned", viewModel.AlignmentStatus);
            // Accepting stores the -10 pixel shift in the Atlas preset's optics.
            Assert.Equal(-10 * pixelSize, presets.GetSettingsForPreset("Atlas").Optics.ImageShift.X, 9);

            // A stopped alignment puts the image shift back and keeps the stored one.
            await viewModel.AcquireCommand.ExecuteAsync();
            // A second run moves the marker 30 pixels right and is then stopped instead of
            // accepted.
            viewModel.ImageShiftOnImage = new Point(image.Size.Width / 2 + 30, image.Size.Height / 2);
            viewModel.StopCommand.Execute(null);
            Assert.Equal("Aligned", viewModel.AlignmentStatus);
            // After the stop the projection is back at the accepted -10 pixel shift.
            Assert.Equal(-10 * pixelSize, projection.ImageShift.Width, 9);
            Assert.False(_locks.IsLocked());
        }

        [Fact]
        public async Task Image_filters_view_model_acquires_two_images_with_the_associated_preset_and_correlates_them_unfiltered_and_filtered()
        {
            var presets = Presets(("Filters", 5000));
            // The "Default" filter settings point to the "Filters" preset and turn on the Hanning
            // window.
            var configuration = new ModuleConfigurationService<ImageFiltersSettings>(_offline.PathOf(Guid.NewGuid().ToString("N")), "Default");
            configuration.Get("Default").DefaultAssociatedMicroscopeSetting = "Filters";
            configuration.Get("Default").AddHanningWindow = true;
            var filters = new ImageFiltersConfigRepository(configuration);
            var task = new ImageFiltersSettingsTask(filters, presets, _status, new ImageFiltersSettingsFactory(filters), _locks, new ImageDataModelFactory(), new TaskExecutionService(_offline.Provider),
                new CrossCorrelationHelper(), new ColumnValvesOperator(_offline.Microscope, _offline.Instrument.Vacuum, _status), new AcquireImageTaskFactory(), new ApplicationHealthMonitorEvents());
            var presetService = new ImageFiltersPresetService<ImageFiltersSettings>(configuration);
            var viewModel = new ImageFiltersSettingsTaskViewModel(new System.Threading.SynchronizationContext(), task, presetService, _locks, new ImageExporter(),
                new ImageFilterSettingsViewModel(new System.Threading.SynchronizationContext(), new ImageFilterSettingsService(filters), presetService, filters));

            await viewModel.AcquireFirstCommand.ExecuteAsync();
            // Comparing is not possible until the second image has been acquired.
            Assert.False(viewModel.CompareCommand.CanExecute(null));
            await viewModel.AcquireSecondCommand.ExecuteAsync();
            await viewModel.CompareCommand.ExecuteAsync();

            // 512 x 512 is the readout of the "Filters" preset, so the image was acquired with the
            // associated preset.
            Assert.Equal(new System.Drawing.Size(512, 512), task.RightTopImageDataModel.MicroscopeImage.Size);
            Assert.NotNull(task.CcUnfilteredImageDataModel.MicroscopeImage);
            Assert.NotNull(task.CcFilteredImageDataModel.MicroscopeImage);
            // The filtered correlation carries a peak marker under the helper's peak key.
            Assert.Contains(CrossCorrelationHelper.PeakKey, task.CcFilteredImageDataModel.ImageGraphicData.Keys);
            Assert.False(_locks.IsLocked());
        }

        /// <summary>
        /// EPU's general TEM module in a container of its own over the offline instrument and the given presets, with
        /// the services that the infrastructure gives it, its files in the given folder (the user's folder, where Mono runs).
        /// </summary>
        private IUnityContainer Start(MicroscopeConfigRepository presets, string folder)
        {
            var container = new UnityContainer();
            container.RegisterInstance(new SynchronizationContext());
            container.RegisterInstance<IStatusUpdateService>(_status);
            container.RegisterInstance<IInstrumentLockService>(_locks);
            container.RegisterInstance<IMicroscopeService>(_offline.Microscope);
            container.RegisterInstance<IOmpInstrumentProvider>(_offline.Provider);
            container.RegisterInstance<ITaskExecutionService>(new TaskExecutionService(_offline.Provider));
            container.RegisterInstance<IMicroscopeConfigRepository>(presets);
            container.RegisterInstance<IHealthMonitorPreparationEvents>(new ApplicationHealthMonitorEvents());
            // XDG_DATA_HOME is saved, pointed at the given folder while the module initialises,
            // and then restored; because Record.Exception catches any failure, the restore always
            // runs.
            var userFolder = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _offline.PathOf(folder));
            // Where WPF does not run, the module stops at its views, after its services.
            Record.Exception(new GeneralTemModule(container, new Prism.Regions.RegionManager(new UnityServiceLocator(container))).Initialize);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", userFolder);
            return container;
        }

        [Fact]
        public void Image_filter_and_phase_plate_settings_set_on_their_screens_are_kept_in_their_files_for_the_next_start()
        {
            var presets = Presets(("Data Acquisition", 2300));
            var first = Start(presets, "settings");
            var filters = first.Resolve<ImageFiltersSettingsTaskViewModel>().ImageFilterSettingsViewModel;
            filters.LongestWaveLength = 200;
            filters.LongestWaveSigma = 20;
            filters.ShortestWaveLength = 8;
            filters.ShortestWaveSigma = 2;
            filters.HanningWindow = filters.MedianFilter = filters.SuppressZero = true;
            filters.Tapering = ImageFiltersSettings.TaperWidth.Fifteen;
            var phasePlate = first.Resolve<ActivatePhasePlateTaskViewModel>().Task;
            phasePlate.ActivationTime = 45;
            phasePlate.PhasePlateAccelerateEnabled = true;

            // A second start gets a new container over the same presets and the same folder, so
            // the values below can only come from what the first start wrote.
            var next = Start(presets, "settings");
            filters = next.Resolve<ImageFiltersSettingsTaskViewModel>().ImageFilterSettingsViewModel;
            // The tuple compares all four wavelength and sigma values in one assertion.
            Assert.Equal((200d, 20d, 8d, 2d), (filters.LongestWaveLength, filters.LongestWaveSigma, filters.ShortestWaveLength, filters.ShortestWaveSigma));
            Assert.True(filters.HanningWindow && filters.MedianFilter && filters.SuppressZero);
            Assert.Equal(ImageFiltersSettings.TaperWidth.Fifteen, filters.Tapering);
            phasePlate = next.Resolve<ActivatePhasePlateTaskViewModel>().Task;
            Assert.Equal(45, phasePlate.ActivationTime);
            Assert.True(phasePlate.PhasePlateAccelerateEnabled);
        }

        [Fact]
        public async Task Image_filters_comparison_acquires_with_the_data_acquisition_preset_that_the_module_gives_its_filters()
        {
            var errors = new List<string>();
            _status.MessageReported += (s, e) => { if (e.Severity == MessageSeverity.Error) errors.Add(e.Message); };
            var presets = Presets(("Atlas", 115), ("Hole/Eucentric", 1300), ("Data Acquisition", 2300));
            // Only the data acquisition preset reads out 256 x 256, while the others use 512, so
            // the image size shows which preset the comparison used.
            presets.GetSettingsForPreset("Data Acquisition").Acquisition.Camera.ReadoutArea = new System.Drawing.Rectangle(0, 0, 256, 256);
            var viewModel = Start(presets, "filters").Resolve<ImageFiltersSettingsTaskViewModel>();

            await viewModel.AcquireFirstCommand.ExecuteAsync();
            await viewModel.AcquireSecondCommand.ExecuteAsync();
            await viewModel.CompareCommand.ExecuteAsync();

            // Any collected errors, joined with " / ", become the failure message.
            Assert.True(errors.Count == 0, string.Join(" / ", errors));
            Assert.Equal(new System.Drawing.Size(256, 256), viewModel.ImageFiltersSettingsTask.RightTopImageDataModel.MicroscopeImage.Size);
            Assert.NotNull(viewModel.ImageFiltersSettingsTask.CcFilteredImageDataModel.MicroscopeImage);
        }
    }
}
