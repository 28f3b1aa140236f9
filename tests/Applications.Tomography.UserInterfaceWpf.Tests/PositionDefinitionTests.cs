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
            File.WriteAllText(offlineConfig, "<OfflineOmpConfiguration><InitialCurrentCamera>BM-Ceta,Ceta 16M</InitialCurrentCamera><AvailableCameras><string>BM-Ceta,Ceta 16M</string></AvailableCameras>"
                + "<AvailableStemDetectors><string>HAADF</string></AvailableStemDetectors><ShowInstrumentSettingsForm>false</ShowInstrumentSettingsForm><CondenserLensSystem>ThreeCondenserLenses</CondenserLensSystem></OfflineOmpConfiguration>");
            var configHelper = Mock.Of<IConfigHelper>(c => c.GetStringFromAppSettings("OmpOfflineConfigurationFile") == offlineConfig);
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, configHelper))
            {
                provider.CreateInstrument();
                File.Delete(offlineConfig);
                var presets = new Mock<IPresetModeManager>();
                presets.Setup(p => p.GetPresetName(It.IsAny<CommonPresetEnum>())).Returns((CommonPresetEnum p) => p.ToString());
                var config = new Mock<IMicroscopeConfigRepository>();
                var diameters = new[] { ("Exposure", 2e-6, 1.0), ("Focus", 3e-6, 1.0), ("Tracking", (double?)null, 0.5) };
                foreach (var (preset, diameter, intensity) in diameters)
                {
                    config.Setup(c => c.GetMicroscopeSetting<double?>(preset, MicroscopeConfigPropertyKeys.OpticsBeamDiameter)).Returns(diameter);
                    var settings = new MicroscopeSettings();
                    settings.Optics.Intensity = intensity;
                    config.Setup(c => c.GetSettingsForPreset(preset)).Returns(settings);
                }
                var service = Mock.Of<IMicroscopeService>(s => s.GetTemServerVersion() == new Version(7, 12));
                var controller = new BeamDiameterController(config.Object, presets.Object, service, Mock.Of<IInstrumentSettings>(s => s.IsInstrumentInTemMode()),
                    Mock.Of<ISessionSetupModel>(s => s.LowDose), Mock.Of<IPhasePlateModel>());

                Assert.True(controller.CanSetBeamDiameters);
                Assert.Equal(new double?[] { 2, 3, null }, controller.BeamDiameters.Select(b => b.BeamDiameter.HasValue ? Math.Round(b.BeamDiameter.Value, 9) : (double?)null));
                Assert.Equal(3e-6, controller.GetBeamDiameterValue(TemplateAreaTypeCommon.Focus).Value, 12);

                controller.BeamDiameters.First().BeamDiameter = 5;

                Assert.Equal(5e-6, controller.GetBeamDiameterValue(TemplateAreaTypeCommon.Focus).Value, 12);
                Assert.Null(controller.GetBeamDiameterValue(TemplateAreaTypeCommon.Tracking));
                config.Verify(c => c.SetMicroscopeSetting<double?>("Exposure", MicroscopeConfigPropertyKeys.OpticsBeamDiameter, It.Is<double?>(d => Math.Abs(d.Value - 5e-6) < 1e-12)), Times.Once);
                config.Verify(c => c.SetMicroscopeSetting<double?>("Focus", MicroscopeConfigPropertyKeys.OpticsBeamDiameter, It.IsAny<double?>()), Times.Never);
            }
        }
    }
}
