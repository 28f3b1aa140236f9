/*
 * Runs the optimized-position auto function end to end on the offline Ceta camera and applies its
 * result to the system configuration file. The test starts the task through its view model and
 * blocks on the auto function's Completed or Stopped event. It then checks that an image exists
 * for each of the two tilts, that the graph has two points, that the task's position equals the
 * one found, that the stage tilt is back at its start and that no error was reported. Applying the
 * result must write the position to disk and leave no lock held.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition;
using Applications.SciencesAppsShared.Calibrations.Datamodel;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    public class OptimizedPositionTests : IClassFixture<OfflineMicroscope>
    {
        private readonly OfflineMicroscope _offline;

        public OptimizedPositionTests(OfflineMicroscope offline)
        {
            _offline = offline;
        }

        [Fact]
        public void Optimized_position_measured_at_two_tilts_on_the_offline_camera_is_applied_to_the_system_configuration()
        {
            var presets = _offline.Presets("BM-Ceta", 0.5);
            var camera = presets.GetSettingsForPreset("Acquisition").Acquisition.Camera;
            // Binning 1, a 512×512 readout and magnification 2300 fix the acquisition used for
            // both tilt images.
            camera.Binning = new System.Drawing.Point(1, 1);
            camera.ReadoutArea = new System.Drawing.Rectangle(0, 0, 512, 512);
            presets.GetSettingsForPreset("Acquisition").Optics.TemMagnification.NominalMagnification = 2300;
            var locks = new InstrumentLockService();
            var status = new StatusUpdateService();
            var errors = new System.Collections.Generic.List<string>();
            // Error messages are collected so that a failing run names them in the assertion
            // message.
            status.MessageReported += (s, e) => { if (e.Severity == MessageSeverity.Error) errors.Add(e.Message); };
            // A fresh, randomly named filter file, so no filter preset left by another test is
            // read.
            var filters = new ModuleConfigurationService<ImageFiltersSettings>(_offline.PathOf(Guid.NewGuid().ToString("N")), "Default");
            var parameters = new SystemConfigurationParameters(_offline.PathOf("SystemConfigurationParameters.xml"));
            var autoFunction = new OptimizedPositionAutoFunction(new TaskExecutionService(_offline.Provider), new AcquireImageTaskFactory(), locks, status);
            var task = new TemOptimizedPositionTask(new ImageDataModelFactory(), new CrossCorrelationHelper(), autoFunction, new OptimizedPositionSettingsManager(presets, filters),
                status, new ProjectionModeSwitchRunner(), parameters, locks, new ApplicationHealthMonitorEvents());
            var input = new OptimizedPositionInputViewModel(null, task, locks);
            var viewModel = new OptimizedPositionTaskViewModel(null, task, locks, new ImageExporter(), status, input);
            var stageTilt = _offline.Instrument.Column.Stage.Position.A;
            // Set on completion or on stop, so the wait ends either way; a stopped run is then
            // caught by the status check below.
            var ended = new ManualResetEventSlim();
            autoFunction.Completed += (s, e) => ended.Set();
            autoFunction.Stopped += (s, e) => ended.Set();

            viewModel.StartCommand.Execute(null);
            // Up to two minutes for both acquisitions; Wait returns false on a timeout and the
            // assertion fails.
            Assert.True(ended.Wait(TimeSpan.FromMinutes(2)));

            Assert.True(errors.Count == 0, string.Join(" / ", errors));
            Assert.Equal(TaskExecutionStatus.Ready, autoFunction.Task.ExecutionStatus);
            Assert.NotNull(task.LeftImage.MicroscopeImage);
            Assert.NotNull(task.RightImage.MicroscopeImage);
            // One graph point per tilt.
            Assert.Equal(2, task.Graph.Points.Count);
            Assert.Equal(autoFunction.Task.FoundPosition, task.NewOptimizedPositionInMicroMeters);
            // The auto function is expected to return the stage to the tilt it started from, to
            // six decimal places.
            Assert.Equal(stageTilt, _offline.Instrument.Column.Stage.Position.A, 6);

            task.ApplyOptimizedPositionConfigFile();
            // A new SystemConfigurationParameters reads the file again, so the position must have
            // been written to disk and not only kept in memory.
            Assert.Equal(task.NewOptimizedPositionInMicroMeters, new SystemConfigurationParameters(_offline.PathOf("SystemConfigurationParameters.xml")).OptimizedPosition);
            Assert.False(locks.IsLocked());
        }
    }
}
