/*
 * Tests the shared application services on the offline instrument from OfflineInstrumentFixture,
 * with configuration kept in temporary XML files. The microscope service reads optics and detector
 * data through the fixture's provider. The lock service hands out one token at a time. The status
 * service turns status, progress and error calls into events. The config repository stores
 * settings per preset. The optics service combines configuration, microscope, task execution,
 * status and lock services to write a preset's optics to the instrument under the lock and read
 * them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Tests
{
    /// <summary>
    /// The application's services as the program joins them, on the offline instrument.
    /// </summary>
    public class ServicesTests : IClassFixture<OfflineInstrumentFixture>
    {
        private readonly OfflineInstrumentFixture _fixture;

        public ServicesTests(OfflineInstrumentFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void Microscope_service_reads_the_optics_detectors_and_camera_names()
        {
            var service = new MicroscopeService(_fixture.Provider);
            var projection = _fixture.Instrument.Column.Optics.Projection;

            Optics optics = service.GetCurrentTemOptics();

            Assert.Equal(ColumnOperatingMode.Tem, optics.ColumnOperatingMode);
            Assert.Equal(projection.Magnification, optics.TemMagnification.NominalMagnification);
            // Both values come from the same offline instrument, so the service's readings must
            // equal the instrument's own. The spot size index is cast to int to compare.
            Assert.Equal((int)_fixture.Instrument.Column.Optics.Illumination.SpotSizeIndex, optics.SpotIndex);
            // The names are sorted before comparing, so the service's order does not matter.
            Assert.Equal(new[] { "BF", "BM-Ceta", "BM-Falcon", "Flucam", "HAADF" }, service.GetAvailableCameraDetectorNames(null, projection.MagnificationSeries).OrderBy(n => n));
            Assert.Equal("Ceta 16M", service.GetDetectorCommercialName("BM-Ceta"));
            // A name with no commercial name is returned as given.
            Assert.Equal("Unknown", service.GetDetectorCommercialName("Unknown"));
        }

        [Fact]
        public void Lock_service_holds_the_instrument_for_one_owner_and_refuses_a_second()
        {
            var service = new InstrumentLockService();
            int changes = 0;
            service.LockStateChanged += (s, e) => changes++;

            object token = service.Lock("first");
            object stranger = new object();
            // Unlocking with an object that is not the issued token leaves the lock held.
            service.Unlock(ref stranger);

            Assert.NotNull(token);
            Assert.True(service.IsLocked());
            // While locked, both overloads refuse: the named one returns null and the out
            // parameter is set to null.
            Assert.Null(service.Lock("second"));
            service.Lock(out object unnamed);
            Assert.Null(unnamed);

            service.Unlock(ref token);

            // Unlocking with the right token releases the lock and sets the caller's variable to
            // null.
            Assert.Null(token);
            Assert.False(service.IsLocked());
            // Only the successful lock and unlock raise LockStateChanged. The refused calls and
            // the stranger's unlock raise nothing.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void Status_service_tells_its_listeners_the_status_progress_and_errors()
        {
            var service = new StatusUpdateService();
            var posted = new List<StatusUpdateEventArgs>();
            var reported = new List<MessageReportedEventArgs>();
            service.StatusUpdatePosted += (s, e) => posted.Add(e);
            service.MessageReported += (s, e) => reported.Add(e);

            service.ReportStatus("Moving stage..", 25);
            service.ReportProgress(50);
            service.ReportStatus(true, "Setting optics..");
            service.ReportProgress(75);
            service.ClearProgress();
            service.ReportError("Stage failed", "Stage", true);

            // In order: the status at 25; progress 50 carrying the message over; the new status
            // carrying progress 50 over; progress 75 with no message; ClearProgress with neither;
            // and the error with its message but no progress.
            Assert.Equal(new[] { "Moving stage..", "Moving stage..", "Setting optics..", null, null, "Stage failed" }, posted.Select(p => p.Message));
            Assert.Equal(new double?[] { 25, 50, 50, 75, null, null }, posted.Select(p => p.ProgressAsPercentage));
            // Only ReportError raises MessageReported, carrying its caption and Error severity.
            var error = Assert.Single(reported);
            Assert.Equal(("Stage failed", "Stage", MessageSeverity.Error), (error.Message, error.Caption, error.Severity));
        }

        [Fact]
        public void Config_repository_stores_a_setting_in_a_preset_and_reads_it_back_after_saving()
        {
            // The file sits in a new GUID-named folder, which finally deletes with its contents.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "MicroscopeSettings.xml");
            try
            {
                var repository = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(file, "Atlas", "Acquisition"));
                SettingChangedEventArgs changed = null;
                repository.SettingChanged += (s, e) => changed = e;

                Assert.False(repository.HasMicroscopeSetting("Acquisition", MicroscopeConfigPropertyKeys.CameraName));
                repository.SetMicroscopeSetting("Acquisition", MicroscopeConfigPropertyKeys.CameraName, "BM-Falcon");
                // Saving writes the file, so a second repository over the same path can read the
                // setting.
                repository.Save();

                // SettingChanged carries the key and the new value.
                Assert.True(changed.IsSameAs(MicroscopeConfigPropertyKeys.CameraName, "BM-Falcon"));
                var reread = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(file, "Atlas", "Acquisition"));
                // The reread repository reports Atlas as its current preset.
                Assert.Equal("Atlas", reread.GetCurrentPreset());
                Assert.Equal("BM-Falcon", reread.GetMicroscopeSetting<string>("Acquisition", MicroscopeConfigPropertyKeys.CameraName));
                // The overload without a preset name returns null for this key, although the
                // Acquisition preset holds it.
                Assert.Null(reread.GetMicroscopeSetting<string>(MicroscopeConfigPropertyKeys.CameraName));
                // An unknown key throws instead of returning null.
                Assert.Throws<KeyNotFoundException>(() => reread.GetMicroscopeSetting<string>("Acquisition", "NoSuchSetting"));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void Optics_of_a_preset_go_to_the_microscope_under_the_lock_and_come_back()
        {
            var configuration = new ModuleConfigurationService<MicroscopeSettings>(Path.GetTempFileName() + ".xml", "Acquisition");
            var locks = new InstrumentLockService();
            var status = new StatusUpdateService();
            var statuses = new List<string>();
            status.StatusUpdatePosted += (s, e) => statuses.Add(e.Message);
            var microscope = new MicroscopeService(_fixture.Provider);
            var opticsService = new MicroscopeOpticsService(configuration, microscope, new TaskExecutionService(_fixture.Provider), status, locks);
            var lockStates = new List<bool>();
            opticsService.OpticsSetToMicroscope += (s, locked) => lockStates.Add(locked);
            // preset is the live optics object of the current configuration. Changes to it are
            // what SetToMicroscope writes, and it is what GetFromMicroscope fills in.
            var preset = configuration.Current.Value.Optics;
            preset.SpotIndex = 5;
            preset.BeamDiameter = 3e-6;

            opticsService.SetToMicroscope();
            // Clearing the spot index after the write lets GetFromMicroscope prove it reads the
            // value back: 5 reappears.
            preset.SpotIndex = null;

            // OpticsSetToMicroscope fires twice, first with true and then with false.
            Assert.Equal(new[] { true, false }, lockStates);
            Assert.Equal(new[] { "Setting optics..", "Ready!" }, statuses);
            Assert.True(opticsService.GetFromMicroscope());
            Assert.Equal(5, preset.SpotIndex);
            Assert.Equal(3e-6, preset.BeamDiameter);
            // The lock taken for the write has been released again.
            Assert.False(locks.IsLocked());
        }
    }
}
