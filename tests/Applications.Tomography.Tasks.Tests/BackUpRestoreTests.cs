/*
 * Runs the back-up and restore activities for focus, exposure time and exposure defocus on the
 * offline instrument. Each value is set, backed up into the shared BackupParameters, changed, and
 * then restored, and the test expects the original value back. The helper Run builds each activity
 * from the same data and services, so all six activities share one backup store.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.BackUp;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Restore;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class BackUpRestoreTests
    {
        [Fact]
        public void The_back_up_activities_keep_the_focus_exposure_time_and_exposure_defocus_of_a_running_batch_and_the_restore_activities_bring_them_back()
        {
            var settingsFile = Path.Combine(Path.GetTempPath(), "TomoPresets_" + Guid.NewGuid().ToString("N") + ".xml");
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                // The repository holds only the Exposure and Search presets in a temporary
                // settings file.
                var presets = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(settingsFile, "Exposure", "Search"));
                var data = new TomoActivityData
                {
                    BatchParameters = new BatchParameters(new IBatchPosition[0]),
                    BackupParameters = new BackupParameters(),
                    TomoSequencerSettings = new SequencerSettings { MicroscopeSettingsService = presets }
                };
                var services = new TomoActivityServices { LowDoseServer = new LowDoseServer(), PresetManager = new PresetModeManager(presets), StatusUpdateService = new StatusUpdateService() };
                // The instrument created on the provider above is reached through OmpFactory,
                // which is why CreateInstrument is called first.
                var projection = OmpFactory.Instrument.Column.Optics.Projection;
                // This holds the preset's Optics object itself, so setting Defocus on it changes
                // the preset directly.
                var exposure = presets.GetSettingsForPreset("Exposure").Optics;
                projection.Focus = 1.5e-6;
                exposure.Defocus = -2e-6;
                presets.SetMicroscopeSetting("Exposure", MicroscopeConfigPropertyKeys.CameraExposureTime, 1.5);

                // The three backups take the focus 1.5e-6, the exposure time 1.5 and the defocus
                // -2e-6 set just above.
                Run<BackUpFocusActivityBuilder>(data, services);
                Run<BackUpExposureTimeActivityBuilder>(data, services);
                Run<BackUpBatchExposureDefocusActivityBuilder>(data, services);
                // All three values are changed after the backup, so only a working restore brings
                // the originals back.
                projection.Focus = -4e-6;
                exposure.Defocus = -3.5e-6;
                presets.SetMicroscopeSetting("Exposure", MicroscopeConfigPropertyKeys.CameraExposureTime, 3.0);
                Run<RestoreFocusActivityBuilder>(data, services);
                Run<RestoreExposureTimeActivityBuilder>(data, services);
                Run<RestoreBatchExposureDefocusActivityBuilder>(data, services);

                Assert.Equal(1.5e-6, projection.Focus, 12);
                Assert.Equal(-2e-6, exposure.Defocus, 12);
                Assert.Equal(1.5, presets.GetMicroscopeSetting<double>("Exposure", MicroscopeConfigPropertyKeys.CameraExposureTime));
                // The batch's own exposure defocus stays 0; only the preset's defocus is brought
                // back.
                Assert.Equal(0, data.BatchParameters.ExposureDefocusInMeters);
            }
        }

        /// <summary>
        /// Each activity is built with the shared data and services and then executed at once; the
        /// new() constraint lets the builder be created with an object initializer.
        /// </summary>
        private static void Run<TBuilder>(ITomoActivityData data, ITomoActivityServices services) where TBuilder : ActivityBuilderBase, new()
        {
            new TBuilder { TomoActivityData = data, TomoActivityServices = services }.Build().Execute();
        }
    }
}
