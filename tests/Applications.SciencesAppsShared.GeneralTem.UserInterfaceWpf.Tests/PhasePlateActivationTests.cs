/*
 * Runs phase plate activation on an offline instrument built from its own configuration file, with
 * a phase plate selected in the objective aperture before the task starts. The presets hold only
 * Data Acquisition, with no Ctf or Thon Ring preset, so the task is expected to report that it
 * uses the current optics settings. The test waits until the task can start again and the lock is
 * free. It then checks the before, after and FFT comparison images and which commands are enabled.
 * A temporary folder holds the preset and phase plate files and is deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Factories;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Moq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    public class PhasePlateActivationTests
    {
        [Fact]
        public void Phase_plate_activation_without_a_Ctf_or_Thon_Ring_preset_runs_with_the_current_preset_shows_its_images_and_frees_the_instrument()
        {
            // A unique temp folder, so the preset files do not collide with those of other runs.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // The offline instrument whose configuration file has PhasePlateAvailable, with a phase plate inserted.
            var configHelper = Mock.Of<IConfigHelper>(c => c.GetStringFromAppSettings("OmpOfflineConfigurationFile") == "OfflinePhasePlate.config");
            // The shared fixture is not used: this test needs the offline configuration named by
            // the mocked helper, and the using block disposes the provider before the folder is
            // removed.
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, configHelper))
            {
                provider.CreateInstrument();
                var microscope = new MicroscopeService(provider);
                var objective = microscope.GetApertureMechanism(ApertureMechanismId.OBJ);
                // The objective mechanism is enabled and its first phase plate aperture selected;
                // IsAvailable is expected to be true with it in place.
                objective.Enable();
                objective.SelectAperture(objective.Apertures.First(a => a.Type == ApertureType.PhasePlate));

                var configuration = new ModuleConfigurationService<MicroscopeSettings>(Path.Combine(folder, "presets.xml"), "Data Acquisition");
                // Ceta at binning 1 with a 512×512 readout and magnification 2300, for the images
                // taken before and after activation.
                configuration.Get("Data Acquisition").Acquisition.Camera = new Rendario.SharedObjects.Camera
                {
                    Name = "BM-Ceta", ExposureTime = 0.5, Binning = new System.Drawing.Point(1, 1), ReadoutArea = new System.Drawing.Rectangle(0, 0, 512, 512),
                };
                configuration.Get("Data Acquisition").Optics.TemMagnification.NominalMagnification = 2300;
                var status = new StatusUpdateService();
                var statuses = new List<string>();
                var errors = new List<string>();
                status.StatusUpdatePosted += (s, e) => statuses.Add(e.Message);
                status.MessageReported += (s, e) => { if (e.Severity == MessageSeverity.Error) errors.Add(e.Message); };
                var locks = new InstrumentLockService();
                var phasePlate = new PhasePlateConfigRepository(new ModuleConfigurationService<PhasePlateSettings>(Path.Combine(folder, "phaseplate.xml"), "Default"));
                var task = new ActivatePhasePlateTask(new MicroscopeConfigRepository(configuration), phasePlate, status, new ImageDataModelFactory(), locks,
                    new ConditionPhasePlateTaskFactory(new TaskExecutionService(provider), microscope, new AcquireImageTaskFactory()), microscope,
                    new AcceleratePhasePlateAvailabiltyTracker(microscope));
                var viewModel = new ActivatePhasePlateTaskViewModel(null, task, locks, new ImageExporter());
                Assert.True(viewModel.IsAvailable);
                // An activation time of 1 keeps the run short.
                task.ActivationTime = 1;

                var ended = new ManualResetEventSlim();
                // Set only when the task can start again and nothing holds the lock, meaning the
                // run has finished and released the instrument.
                task.StateChanged += (s, e) => { if (task.CanStart && !locks.IsLocked()) ended.Set(); };
                viewModel.StartActivationCommand.Execute(null);
                // Fails the test if that state is not reached within 60 seconds.
                Assert.True(ended.Wait(TimeSpan.FromSeconds(60)));

                Assert.Empty(errors);
                Assert.Contains("Using current optics settings for Phase plate activation", statuses);
                Assert.NotNull(task.ImageBefore.MicroscopeImage);
                Assert.NotNull(task.ImageAfter.MicroscopeImage);
                Assert.NotNull(task.ImageFftCompare.MicroscopeImage);
                // After the run, start and next position are enabled and stop is not.
                Assert.True(viewModel.StartActivationCommand.CanExecute(null));
                Assert.True(viewModel.NextPositionCommand.CanExecute(null));
                Assert.False(viewModel.StopActivationCommand.CanExecute(null));
            }

            Directory.Delete(folder, true);
        }
    }
}
