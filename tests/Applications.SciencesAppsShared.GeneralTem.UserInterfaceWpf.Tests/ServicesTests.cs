/*
 * Provides the OfflineMicroscope fixture shared by the test classes, and tests a few services over
 * it. The Falcon revisor must fill in acquisition parameters from a preset, revisors must reject a
 * preset for another camera, image filter presets must persist across a switch and a reload, and
 * the projection mode runner must carry out a mode change. The fixture creates one offline
 * instrument, its microscope service and a temporary folder. Presets made through it each get a
 * new file in that folder, so tests sharing the fixture do not see each other's presets.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    /// <summary>
    /// The offline instrument and the program's services over it, with the presets in a folder of their own.
    /// </summary>
    public sealed class OfflineMicroscope : IDisposable
    {
        /// <summary>
        /// A random folder name for each fixture instance; it is deleted with its contents in
        /// Dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public OfflineMicroscope()
        {
            Directory.CreateDirectory(_folder);
            // The instrument is created here; Dispose disposes the provider before deleting the
            // folder.
            Provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper());
            Instrument = Provider.CreateInstrument();
            Microscope = new MicroscopeService(Provider);
        }

        public OmpInstrumentProvider Provider { get; }

        public IInstrument Instrument { get; }

        public MicroscopeService Microscope { get; }

        public string PathOf(string file) => Path.Combine(_folder, file);

        /// <summary>
        /// Each call writes to a new file named by a GUID, with a single Acquisition preset whose
        /// camera has only its name and exposure time set.
        /// </summary>
        public MicroscopeConfigRepository Presets(string camera, double exposureTime)
        {
            var presets = new ModuleConfigurationService<MicroscopeSettings>(PathOf(Guid.NewGuid().ToString("N")), "Acquisition");
            presets.Get("Acquisition").Acquisition.Camera = new Camera { Name = camera, ExposureTime = exposureTime };
            return new MicroscopeConfigRepository(presets);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the named camera's detector is not a T.
        /// </summary>
        public T Camera<T>(string name) where T : class, ICameraDetector => (T)Microscope.GetCameraSetting(name).Detector;

        public void Dispose()
        {
            Provider.Dispose();
            Directory.Delete(_folder, true);
        }
    }

    public class ServicesTests : IClassFixture<OfflineMicroscope>
    {
        private readonly OfflineMicroscope _offline;

        public ServicesTests(OfflineMicroscope offline)
        {
            _offline = offline;
        }

        [Fact]
        public void Falcon_revisor_sets_the_preset_exposure_counting_and_alignment_and_leaves_a_valid_setting_alone()
        {
            // Exposure 1.5 in counting mode; the revised parameters must keep that exposure and
            // counting on, turn integrated-image alignment and intermediate images off and leave
            // fractionation unset.
            var presets = _offline.Presets("BM-Falcon", 1.5);
            presets.SetMicroscopeSetting(MicroscopeConfigPropertyKeys.ElectronCountingEnabled, true);
            var revisor = new FalconECRevisorService(presets, _offline.Microscope);

            var result = revisor.TryReviseAcquisitionParameters(_offline.Camera<IFalconECCameraDetector>("BM-Falcon"));

            Assert.True(result.Succeeded, result.Message);
            Assert.Equal(1.5, result.Value.Exposure.ExposureTime);
            Assert.True(((ICountingParams)result.Value).ElectronCounting);
            Assert.False(((ICountingParams)result.Value).AlignIntegratedImage);
            Assert.Null(((IFractionatingParams)result.Value).FractionationType);
            Assert.False(result.Value.Readout.IntermediateImages);
        }

        [Fact]
        public void Revisors_refuse_a_preset_whose_camera_is_not_theirs()
        {
            var ceta = _offline.Presets("BM-Ceta", 1);

            // A Ceta preset given to the Falcon revisor must throw InvalidOperationException;
            // Assert.Throws demands that exact type.
            Assert.Throws<InvalidOperationException>(() => new FalconECRevisorService(ceta, _offline.Microscope)
                .TryReviseAcquisitionParameters(_offline.Camera<IFalconECCameraDetector>("BM-Falcon")));
            // With a null detector, any other exception would fail the assert, so the refusal has
            // to come before anything touches the detector.
            Assert.Throws<InvalidOperationException>(() => new CetaFRevisorService(ceta, _offline.Microscope)
                .TryReviseAcquisitionParameters(null));
        }

        [Fact]
        public void Image_filter_presets_are_saved_on_a_switch_and_loaded_back()
        {
            string file = _offline.PathOf("filters.xml");
            var configuration = new ModuleConfigurationService<ImageFiltersSettings>(file, "Default", "Strong");
            configuration.Get("Strong").DisplayName = "Strong filter";
            configuration.Get("Default").SuppressPeakAtZero = true;
            int changes = 0;
            using (var service = new ImageFiltersPresetService<ImageFiltersSettings>(configuration))
            {
                service.PresetChanged += (s, e) => changes++;

                // Selecting the same preset twice raises PresetChanged once, because the second
                // set changes nothing.
                service.SelectedImageFiltersPreset = "Strong";
                service.SelectedImageFiltersPreset = "Strong";

                Assert.Equal("Strong", service.SelectedImageFiltersPreset);
                Assert.Equal(1, changes);
                // The list maps each preset name to its display name; Default never got one and is
                // listed under its own name.
                Assert.Equal("Default", service.ImageFiltersPresets()["Default"]);
                Assert.Equal("Strong filter", service.ImageFiltersPresets()["Strong"]);
            }

            // A new configuration service over the same file, given no preset names, reads back
            // what the earlier service left in the file.
            var reloaded = new ImageFiltersPresetService<ImageFiltersSettings>(new ModuleConfigurationService<ImageFiltersSettings>(file));
            Assert.Equal("Strong filter", reloaded.ImageFiltersPresets()["Strong"]);
            Assert.True(new ModuleConfigurationService<ImageFiltersSettings>(file).Get("Default").SuppressPeakAtZero);
        }

        [Fact]
        public void Projection_mode_switch_runner_runs_the_switch_between_imaging_and_diffraction()
        {
            var projection = _offline.Instrument.Column.Optics.Projection;
            var runner = new ProjectionModeSwitchRunner();

            // Run takes the target mode and the action that switches to it; the instrument mode is
            // checked after each call, in both directions.
            runner.Run(ProjectionMode.Diffraction, () => projection.Mode = ProjectionMode.Diffraction);
            Assert.Equal(ProjectionMode.Diffraction, projection.Mode);

            runner.Run(ProjectionMode.Imaging, () => projection.Mode = ProjectionMode.Imaging);
            Assert.Equal(ProjectionMode.Imaging, projection.Mode);
        }
    }
}
