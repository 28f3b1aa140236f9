/*
 * Runs the TEM manual focus activity on a background task and plays the operator. The test waits
 * until the activity's pause task is paused, resumes it, and then checks the defocus recorded on
 * the acquired image. FocusScreen stands in for the screen, serving at once as the activity's
 * interrupts, commands and focus data, and its ImageData receives the image.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Manual;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class ManualFocusTests
    {
        [Fact]
        public void The_tem_manual_focus_acquires_its_image_with_the_defocus_of_the_focus_preset_until_the_operator_continues()
        {
            var settingsFile = Path.Combine(Path.GetTempPath(), "TomoPresets_" + Guid.NewGuid().ToString("N") + ".xml");
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                // The two presets get different defocus values, -3e-6 for Focus and -1e-6 for
                // StemManualFocus, so the recorded defocus shows which preset the TEM focus used.
                var presets = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(settingsFile, "Focus", "StemManualFocus"));
                presets.GetSettingsForPreset("Focus").Optics.Defocus = -3e-6;
                presets.GetSettingsForPreset("StemManualFocus").Optics.Defocus = -1e-6;
                var screen = new FocusScreen();
                var builder = new ManualFocusActivityBuilder
                {
                    TomoActivityData = new TomoActivityData { SessionParameters = new Session(), ManualInterrupts = screen, TomoActivityCommands = screen, TomoSequencerSettings = new SequencerSettings { MicroscopeSettingsService = presets } },
                    TomoActivityServices = new TomoActivityServices { InstrumentSettings = new InstrumentSettings(), AcquireImageTaskFactory = new AcquireImageTaskFactory(), PresetManager = new PresetModeManager(presets) }
                };
                // The same task object is handed to BuildActivity, so the test can reach its pause
                // task while the activity runs.
                var task = (IManualInterruptTask)builder.BuildTask();
                // Runs off the test thread because Execute does not return until the pause is
                // resumed.
                var focus = Task.Run(() => builder.BuildActivity(task).Execute());

                // The operator focuses on the image while the task waits, then continues.
                var pause = (IControllableTask)task.ShouldBePausedTask;
                // Polls for up to 30000 ms for the Paused state before resuming.
                Assert.True(SpinWait.SpinUntil(() => pause.ExecutionStatus == TaskExecutionStatus.Paused, 30000));
                pause.Resume();
                // The activity must finish within 10 seconds of the resume.
                Assert.True(focus.Wait(10000));

                // The defocus recorded on the image must match the Focus preset's -3e-6 to 12
                // decimal places, not the StemManualFocus value.
                Assert.Equal(-3e-6, (double)screen.ImageData.Image.CustomData["AppliedDefocus"], 12);
            }
        }

        // The tomography screen's manual focus: its image and its request for another one.
        private class FocusScreen : IManualInterrupts, IManualFocusData, ITomoActivityCommands, IManualInterruptEvent
        {
            /// <summary>
            /// Handlers are dropped on add, so no further image is ever requested.
            /// </summary>
            public event EventHandler AcquireImageRequested { add { } remove { } }
            public ICenterFeatureImageData CenterFeatureImageData => null;
            public IManualFocusData ManualFocusData => this;
            public IImageData ImageData { get; } = new ImageData();
            /// <summary>
            /// Both command data properties return this same object.
            /// </summary>
            public IManualInterruptEvent CenterImageFeatureCommandData => this;
            public IManualInterruptEvent ManualFocusCommandData => this;
            public void PrepareForActivity() { }
            public void ActivityFinalized() { }
        }
    }
}
