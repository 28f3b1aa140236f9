/*
 * Checks that BeamDiameterController takes the beam diameters of the Exposure, Focus and Tracking
 * template areas from their presets. The test writes an offline instrument configuration with a
 * three-condenser-lens system and points the mocked config helper at it. It then creates the
 * instrument and deletes the file. Exposure gets 2e-6 m and Focus 3e-6 m, both at intensity 1.0,
 * while Tracking gets no diameter and intensity 0.5. After the first diameter is set to 5, Focus,
 * set up with the same intensity as Exposure, follows the edit, while Tracking keeps no diameter.
 */
using System;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;
using Applications.Tomography.UserInterfaceWpf.Models.SessionSetup;
using Applications.Tomography.UserInterfaceWpf.Models.Shared;
using Applications.Tomography.Utilities;
using Moq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Xunit;

namespace Applications.Tomography.UserInterfaceWpf.Tests
{
    public class PositionDefinitionTests
    {
        [Fact]
        public void The_beam_diameters_of_the_template_areas_come_from_their_presets_and_an_edit_reaches_presets_with_the_same_optics()
        {
            // Beam diameters are set by hand only on a three-lens condenser (a server below 7.13).
            var offlineConfig = Path.Combine(Path.GetTempPath(), "OfflineOmp-" + Guid.NewGuid().ToString("N") + ".config");
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            File.WriteAllText(offlineConfig, "<OfflineOmpConfiguration><InitialCurrentCamera>BM-Ceta,Ceta 16M</InitialCurrentCamera><AvailableCameras><string>BM-Ceta,Ceta 16M</string></AvailableCameras>"
                + "<AvailableStemDetectors><string>HAADF</string></AvailableStemDetectors><ShowInstrumentSettingsForm>false</ShowInstrumentSettingsForm><CondenserLensSystem>ThreeCondenserLenses</CondenserLensSystem></OfflineOmpConfiguration>");
            // The LINQ-to-Mocks spec makes GetStringFromAppSettings return the configuration path
            // for that key; other calls return Moq defaults.
            var configHelper = Mock.Of<IConfigHelper>(c => c.GetStringFromAppSettings("OmpOfflineConfigurationFile") == offlineConfig);
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, configHelper))
            {
                provider.CreateInstrument();
                // The configuration file is deleted right after the instrument is created; nothing
                // later in the test reads it.
                File.Delete(offlineConfig);
                // The repository's module configuration service uses the temporary file path and
                // knows the three presets named here.
                var config = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(file, "Exposure", "Focus", "Tracking"));
                // The (double?) cast gives the array one tuple type, so Tracking can carry a null
                // diameter.
                foreach (var (preset, diameter, intensity) in new[] { ("Exposure", 2e-6, 1.0), ("Focus", 3e-6, 1.0), ("Tracking", (double?)null, 0.5) })
                {
                    config.SetMicroscopeSetting(preset, MicroscopeConfigPropertyKeys.OpticsBeamDiameter, diameter);
                    config.GetSettingsForPreset(preset).Optics.Intensity = intensity;
                }
                // The offline instrument's server version is fixed at 7.14, which hides the diameters.
                var service = Mock.Of<IMicroscopeService>(s => s.GetTemServerVersion() == new Version(7, 12));
                var controller = new BeamDiameterController(config, new PresetModeManager(config), service, InstrumentSettings.Instance,
                    Mock.Of<ISessionSetupModel>(s => s.LowDose), Mock.Of<IPhasePlateModel>());

                Assert.True(controller.CanSetBeamDiameters);
                // The controller shows diameters in micrometres, so 2e-6 m reads as 2. Values are
                // rounded to 9 decimals, and Tracking's missing diameter stays null.
                Assert.Equal(new double?[] { 2, 3, null }, controller.BeamDiameters.Select(b => b.BeamDiameter.HasValue ? Math.Round(b.BeamDiameter.Value, 9) : (double?)null));
                Assert.Equal(3e-6, controller.GetBeamDiameterValue(TemplateAreaTypeCommon.Focus).Value, 12);

                // The first entry is Exposure; 5 µm is written back to the presets as 5e-6 m.
                controller.BeamDiameters.First().BeamDiameter = 5;

                Assert.Equal(5e-6, controller.GetBeamDiameterValue(TemplateAreaTypeCommon.Focus).Value, 12);
                Assert.Null(controller.GetBeamDiameterValue(TemplateAreaTypeCommon.Tracking));
                Assert.Equal(5e-6, config.GetMicroscopeSetting<double?>("Exposure", MicroscopeConfigPropertyKeys.OpticsBeamDiameter).Value, 12);
                Assert.Equal(5e-6, config.GetMicroscopeSetting<double?>("Focus", MicroscopeConfigPropertyKeys.OpticsBeamDiameter).Value, 12);
                // Tracking, whose intensity differs from Exposure's, has no diameter written by
                // the edit.
                Assert.Null(config.GetMicroscopeSetting<double?>("Tracking", MicroscopeConfigPropertyKeys.OpticsBeamDiameter));
            }
        }
    }
}
