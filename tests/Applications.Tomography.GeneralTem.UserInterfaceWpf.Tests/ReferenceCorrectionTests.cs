/*
 * Runs the TEM reference correction screen end to end against an instrument from
 * OmpInstrumentProvider. Two presets, Hole and Data, are stored in a temporary settings file, and
 * the task model, task factories and autofunction tasks are wired by hand into the view model,
 * whose commands are then driven in turn. Each long step is awaited through a ManualResetEventSlim
 * set from a model or task event and bounded by a two-minute timeout. Status messages of error
 * severity are collected throughout and must stay empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Applications.Tomography.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.Tomography.GeneralTem.UserInterfaceWpf.Tests
{
    public class ReferenceCorrectionTests
    {
        /// <summary>
        /// Upper bound for each wait on a calibration or autofocus run; a false Wait fails the test
        /// instead of letting it hang.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromMinutes(2);

        [Fact]
        public void Reference_correction_view_model_calibrates_each_preset_for_itself_and_runs_the_autofocus_to_the_end_on_the_offline_camera()
        {
            // A fresh name under the temp folder, so the configuration service starts from a file
            // of its own; it is deleted after the using block has disposed the provider.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var stage = provider.CreateInstrument().Column.Stage;
                var configuration = new ModuleConfigurationService<MicroscopeSettings>(file, "Hole", "Data");
                // Both presets get the same 512 by 512 camera readout at binning 1 and exposure
                // time 0.5, and differ only by nominal magnification: 1300 for Hole and 2300 for
                // Data.
                foreach (var (name, magnification) in new[] { ("Hole", 1300.0), ("Data", 2300.0) })
                {
                    var preset = configuration.Get(name);
                    preset.DisplayName = name;
                    preset.Acquisition.Camera = new Rendario.SharedObjects.Camera
                    {
                        Name = "BM-Ceta", ExposureTime = 0.5, Binning = new System.Drawing.Point(1, 1), ReadoutArea = new System.Drawing.Rectangle(0, 0, 512, 512),
                    };
                    preset.Optics.TemMagnification.NominalMagnification = magnification;
                }
                var presets = new MicroscopeConfigRepository(configuration);
                var status = new StatusUpdateService();
                var errors = new System.Collections.Generic.List<string>();
                // Only error-severity messages are kept; the list is checked after the
                // calibrations and again after the autofocus.
                status.MessageReported += (s, e) => { if (e.Severity == MessageSeverity.Error) errors.Add(e.Message); };
                var locks = new InstrumentLockService();
                var execution = new TaskExecutionService(provider);
                var store = new ReferenceCorrectionService();
                var contexts = new MicroscopeImagingContextProxy();
                var images = new ImageDataModelFactory();
                var correlation = new CrossCorrelationHelper();
                var acquisitions = new AcquireImageTaskFactory();
                var model = new ReferenceCorrectionTaskModel(images, new ReferenceCorrectionTaskFactory(presets, contexts, store, execution, acquisitions, status), status, locks, correlation);
                var autofocus = new AutofocusAutoFunctionTask(execution, acquisitions, images, correlation, locks, status);
                var viewModel = new TemReferenceCorrectionTaskViewModel(null, new ImageExporter(), model, store, new AllowedReferenceCorrections(presets), presets, contexts, locks,
                    autofocus, new AutoEucentricStageTiltAutoFunctionTask(execution, acquisitions, images, correlation, locks, status),
                    new AutoFunctionDefaultPresetService(presets), new ApplicationHealthMonitorEvents());
                // Kept to check that the calibrations leave the stage X position where it started,
                // to nine decimal places.
                var start = stage.Position;
                // Single fails unless exactly one correction carries each preset name.
                var hole = viewModel.Corrections.Single(c => c.PresetName == "Hole");
                var data = viewModel.Corrections.Single(c => c.PresetName == "Data");
                Assert.Equal("Not Calibrated", data.Status);

                // Each preset keeps its own correction, also once the other preset is calibrated.
                var ended = new ManualResetEventSlim();
                // Signals once the model reports it is no longer running; the handler stays
                // attached for both calibrations.
                model.IsRunningChanged += (s, e) => { if (!model.IsRunning) ended.Set(); };
                viewModel.CalibrateCommand.Execute("Hole");
                Assert.True(ended.Wait(Timeout));
                // The Hole correction is looked up by the imaging context built from that preset's
                // optics and acquisition settings, and its value is kept for comparison after Data
                // is calibrated.
                var holeContext = contexts.GetContext(configuration.Get("Hole").Optics, configuration.Get("Hole").Acquisition);
                Assert.True(store.TryGetCorrection(holeContext, CoordinateSystem.ImagingCoordinateSystem, out var holeCorrection));
                Assert.Equal("Not Calibrated", data.Status);
                // Clears the signal left by the Hole run, so the next wait passes only once the
                // Data calibration ends.
                ended.Reset();
                viewModel.CalibrateCommand.Execute("Data");
                Assert.True(ended.Wait(Timeout));
                Assert.True(hole.IsCalibrated);
                Assert.True(store.TryGetCorrection(holeContext, CoordinateSystem.ImagingCoordinateSystem, out var holeCorrectionAfter));
                // Equal values mean that calibrating Data left the Hole correction unchanged.
                Assert.Equal(holeCorrection, holeCorrectionAfter);

                Assert.Empty(errors);
                Assert.True(data.IsCalibrated);
                // Once calibrated, the status names both coordinate systems, comma-separated, in
                // place of "Not Calibrated".
                Assert.Equal("ImagingCoordinateSystem, DisplayCoordinateSystem", data.Status);
                Assert.Same(model.LeftImage, viewModel.DisplayedDataCollection.First());
                Assert.NotNull(model.RightImage.MicroscopeImage);
                Assert.Contains(CrossCorrelationHelper.PeakKey, model.CrossCorrelationImage.ImageGraphicData.Keys);
                Assert.Equal(start.X, stage.Position.X, 9);
                // The instrument lock must be released once the calibration has ended.
                Assert.False(locks.IsLocked());
                Assert.True(viewModel.ResetCommand.CanExecute("Data"));

                // The autofocus runs at the selected preset and shows its tilt pair and their correlation.
                var completed = new ManualResetEventSlim();
                // Any state other than Running ends the wait, so a failed run also releases it;
                // the assertion that follows tells the outcomes apart.
                autofocus.StateChanged += (s, e) => { if (e.NewState != AutoFunctionTaskState.Running) completed.Set(); };
                viewModel.AutoFocusCommand.Execute(null);
                Assert.True(completed.Wait(Timeout));
                Assert.Equal(AutoFunctionTaskState.Completed, autofocus.State);
                Assert.Empty(errors);
                Assert.Same(autofocus.MiddleImage, viewModel.DisplayedDataCollection.ElementAt(1));
                Assert.NotNull(autofocus.RightImage.MicroscopeImage);

                // A stopped autofocus is let go of: Stop turns to the calibration again, which is not running.
                viewModel.AutoFocusCommand.Execute(null);
                var stopped = new ManualResetEventSlim();
                // Attached after the autofocus is started again, this handler fires on any later
                // state change; the Stopped state is then checked directly.
                autofocus.StateChanged += (s, e) => stopped.Set();
                viewModel.StopCommand.Execute(null);
                Assert.True(stopped.Wait(Timeout));
                Assert.Equal(AutoFunctionTaskState.Stopped, autofocus.State);
                // With the autofocus let go of, Stop follows the calibration model, which is idle,
                // so the command cannot execute.
                Assert.False(viewModel.StopCommand.CanExecute(null));

                // Resetting Data clears only that preset's calibration; Hole stays calibrated.
                viewModel.ResetCommand.Execute("Data");
                Assert.False(data.IsCalibrated);
                Assert.True(hole.IsCalibrated);
            }

            File.Delete(file);
        }
    }
}
