using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.Types.Tests
{
    public class MicroscopeSettingsTests
    {
        [Fact]
        public void Import_of_invalid_settings_names_the_camera_and_imports_nothing()
        {
            var configuration = new FakeConfiguration();
            var status = new RecordingStatus();
            var validator = new FakeValidator { Result = new MicroscopeSettingsValidationResult(new[] { "CameraX" }, new string[0]) };
            var revisor = new CountingRevisor();

            MicroscopeSettingsHelpers.ImportSettings(configuration, "a.sxml", validator, revisor, new FakeMicroscope(), status);

            Assert.Null(configuration.Imported);
            Assert.Equal(0, revisor.Revisions);
            Assert.Contains("invalid camera 'Commercial CameraX' (CameraX)", Assert.Single(status.Errors));
        }

        [Fact]
        public void Import_of_valid_settings_imports_then_revises()
        {
            var configuration = new FakeConfiguration();
            var revisor = new CountingRevisor();
            var validator = new FakeValidator { Result = new MicroscopeSettingsValidationResult(null, null) };

            MicroscopeSettingsHelpers.ImportSettings(configuration, "a.sxml", validator, revisor, new FakeMicroscope());

            Assert.Equal("a.sxml", configuration.Imported);
            Assert.Equal(1, revisor.Revisions);
        }

        [Fact]
        public void Optics_with_a_zero_beam_diameter_are_rejected_and_the_preset_keeps_its_own()
        {
            var configuration = new FakeConfiguration();
            configuration.Presets["Acquisition"].Optics.BeamDiameter = 2e-6;
            var microscope = new FakeMicroscope();
            microscope.Optics.BeamDiameter = 0.0;
            var status = new RecordingStatus();
            var service = new MicroscopeOpticsService(configuration, microscope, new NoTasks(), status, new NoLock());

            Assert.False(service.GetFromMicroscope());
            Assert.Equal(2e-6, configuration.Presets["Acquisition"].Optics.BeamDiameter);
            Assert.Equal("Current beam diameter is not supported", Assert.Single(status.Errors));
        }

        [Fact]
        public void A_filtered_preset_accepts_only_the_SA_range()
        {
            Assert.True(OpticalModeHelpers.IsOpticalModeCompatible(HighMagnificationSubMode.SA, OpticalModeFilter.Filtered));
            Assert.False(OpticalModeHelpers.IsOpticalModeCompatible(HighMagnificationSubMode.Mh, OpticalModeFilter.Filtered));
            Assert.True(OpticalModeHelpers.IsOpticalModeCompatible(HighMagnificationSubMode.Mh, OpticalModeFilter.All));
        }
    }
}
