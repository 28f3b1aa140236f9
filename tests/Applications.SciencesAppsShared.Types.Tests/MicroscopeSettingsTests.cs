/*
 * Sets up an offline transmission-mode instrument and runs the program's settings services against
 * it: importing a saved settings file, reading optics from the microscope and writing optics back
 * to it. OfflineMicroscope is a class fixture, so every test in the class shares one provider, one
 * temporary folder and one error list. Each test gets a new test-class instance, and its
 * constructor clears that list, so every test sees only its own errors. Presets builds a
 * configuration service for a file in the shared folder and gives its "Acquisition" preset a known
 * camera. Import wires a validator and a revisor to that configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.Types.Tests
{
    /// <summary>
    /// The presets of a module and the program's services over the offline instrument.
    /// </summary>
    public sealed class OfflineMicroscope : IDisposable
    {
        /// <summary>
        /// A fresh folder under the temp path, named by a GUID without dashes, keeps preset files
        /// apart from other runs; Dispose deletes it with all its files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public OfflineMicroscope()
        {
            Directory.CreateDirectory(_folder);
            // The first argument puts the provider in offline mode; CreateInstrument must run
            // before MicroscopeService is built so the service has an instrument to talk to.
            Provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper());
            Provider.CreateInstrument();
            Microscope = new MicroscopeService(Provider);
            // Every reported message lands in Errors, which is how the tests check what an
            // operation complained about.
            Status.MessageReported += (s, e) => Errors.Add(e.Message);
        }

        public OmpInstrumentProvider Provider { get; }

        public MicroscopeService Microscope { get; }

        public StatusUpdateService Status { get; } = new StatusUpdateService();

        public List<string> Errors { get; } = new List<string>();

        public string PathOf(string file) => Path.Combine(_folder, file);

        /// <summary>
        /// The preset is named "Acquisition" both in the constructor and in Get; the camera gets
        /// exposure 1.5, which the valid import test later expects to survive the import.
        /// </summary>
        public ModuleConfigurationService<MicroscopeSettings> Presets(string file, string camera = null)
        {
            var presets = new ModuleConfigurationService<MicroscopeSettings>(PathOf(file), "Acquisition");
            presets.Get("Acquisition").Acquisition.Camera = new Camera { Name = camera, ExposureTime = 1.5 };
            return presets;
        }

        public void Dispose()
        {
            Provider.Dispose();
            Directory.Delete(_folder, true);
        }
    }

    public class MicroscopeSettingsTests : IClassFixture<OfflineMicroscope>
    {
        private readonly OfflineMicroscope _offline;

        public MicroscopeSettingsTests(OfflineMicroscope offline)
        {
            _offline = offline;
            // The fixture outlives each test, so errors left by an earlier test are cleared here.
            offline.Errors.Clear();
        }

        private void Import(ModuleConfigurationService<MicroscopeSettings> configuration, string file)
        {
            // The validator reads the current configuration and microscope; the revisor adjusts
            // imported settings to the provider's instrument; both report through the shared
            // status service.
            MicroscopeSettingsHelpers.ImportSettings(configuration, file, new MicroscopeSettingsValidator<MicroscopeSettings>(configuration, _offline.Microscope),
                new MicroscopeSettingsRevisor(_offline.Provider), _offline.Microscope, _offline.Status);
        }

        [Fact]
        public void Import_of_invalid_settings_names_the_camera_and_imports_nothing()
        {
            // The source file names a camera the offline instrument does not have, while the
            // current configuration uses one it does.
            var file = _offline.Presets("invalid.sxml", "CameraX");
            file.Persist();
            var configuration = _offline.Presets("current.xml", "BM-Ceta");

            Import(configuration, _offline.PathOf("invalid.sxml"));

            Assert.Equal("BM-Ceta", configuration.Get("Acquisition").Acquisition.Camera.Name);
            // Exactly one error is expected, and it quotes the rejected camera name twice.
            Assert.Contains("invalid camera 'CameraX' (CameraX)", Assert.Single(_offline.Errors));
        }

        [Fact]
        public void Import_of_valid_settings_imports_then_revises()
        {
            var file = _offline.Presets("valid.sxml", "BM-Falcon");
            // Binning 2 is set only in the file, so seeing X = 2 after import proves the file's
            // camera replaced the current one.
            file.Get("Acquisition").Acquisition.Camera.Binning = new System.Drawing.Point(2, 2);
            file.Persist();
            var configuration = _offline.Presets("current.xml", "BM-Ceta");
            // I0 is set only in the current configuration; the test expects 7 to remain after
            // import, so direct calibrations are not taken from the file.
            configuration.Get("Acquisition").DirectCalibrations.I0.Value = 7;

            Import(configuration, _offline.PathOf("valid.sxml"));

            var imported = configuration.Get("Acquisition");
            Assert.Empty(_offline.Errors);
            Assert.Equal(("BM-Falcon", 1.5, 2), (imported.Acquisition.Camera.Name, imported.Acquisition.Camera.ExposureTime, imported.Acquisition.Camera.Binning.X));
            Assert.Equal(7, imported.DirectCalibrations.I0.Value);
        }

        [Fact]
        public void Optics_with_a_zero_beam_diameter_are_rejected_and_the_preset_keeps_its_own()
        {
            var configuration = _offline.Presets("optics.xml");
            // The preset's own diameter of 2e-6 must survive the rejected read.
            configuration.Current.Value.Optics.BeamDiameter = 2e-6;
            var illumination = _offline.Provider.CreateInstrument().Column.Optics.Illumination;
            // A zero illuminated-area diameter on the instrument is the value GetFromMicroscope
            // must refuse.
            illumination.IlluminatedAreaDiameter = 0.0;
            var service = new MicroscopeOpticsService(configuration, _offline.Microscope, new TaskExecutionService(_offline.Provider), _offline.Status, new InstrumentLockService());

            // The read returns false rather than throwing, and it posts exactly one message.
            Assert.False(service.GetFromMicroscope());
            Assert.Equal(2e-6, configuration.Current.Value.Optics.BeamDiameter);
            Assert.Equal("Current beam diameter is not supported", Assert.Single(_offline.Errors));
        }

        [Fact]
        public void Optics_that_the_instrument_cannot_take_fail_and_leave_it_unlocked()
        {
            var configuration = _offline.Presets("lorentz.xml");
            configuration.Current.Value.Optics.ObjectiveLensMode = ObjectiveLensMode.Lorentz;
            var locks = new InstrumentLockService();
            var service = new MicroscopeOpticsService(configuration, _offline.Microscope, new TaskExecutionService(_offline.Provider), _offline.Status, locks);

            // The offline instrument refuses Lorentz mode, and the failure surfaces as
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => service.SetToMicroscope());
            // The lock taken for the write must be released even though the write threw.
            Assert.False(locks.IsLocked());
            configuration.Current.Value.Optics.ObjectiveLensMode = ObjectiveLensMode.Lm;
            // With a mode the instrument accepts, the same service writes without throwing, which
            // shows the failed call left nothing blocked.
            service.SetToMicroscope();
        }

        [Fact]
        public void A_filtered_preset_accepts_only_the_SA_range()
        {
            // The Filtered filter accepts the SA sub-mode and rejects Mh, while the All filter
            // accepts Mh.
            Assert.True(OpticalModeHelpers.IsOpticalModeCompatible(HighMagnificationSubMode.SA, OpticalModeFilter.Filtered));
            Assert.False(OpticalModeHelpers.IsOpticalModeCompatible(HighMagnificationSubMode.Mh, OpticalModeFilter.Filtered));
            Assert.True(OpticalModeHelpers.IsOpticalModeCompatible(HighMagnificationSubMode.Mh, OpticalModeFilter.All));
        }
    }
}
