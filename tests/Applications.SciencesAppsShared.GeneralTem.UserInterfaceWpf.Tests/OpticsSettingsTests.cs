using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.AcquisitionAndOpticsSettings;
using Applications.SciencesAppsShared.Infrastructure.Common.Services;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;
using Xunit;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Tests
{
    public class OpticsSettingsTests : IClassFixture<OfflineMicroscope>
    {
        private readonly OfflineMicroscope _offline;

        public OpticsSettingsTests(OfflineMicroscope offline)
        {
            _offline = offline;
        }

        [Fact]
        public async Task Optics_settings_view_model_reads_the_preset_from_the_instrument_and_applies_it()
        {
            var presets = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf("optics.xml"), "Acquisition");
            var locks = new InstrumentLockService();
            var (viewModel, settings) = Create(presets, locks);
            var illumination = _offline.Instrument.Column.Optics.Illumination;
            var projection = _offline.Instrument.Column.Optics.Projection;
            illumination.IlluminatedAreaDiameter = 2e-6;
            illumination.SpotSizeIndex = (uint)viewModel.SpotSizeOptions[1];
            projection.Magnification = settings.MagnificationOptions[2];

            viewModel.GetOpticsCommand.Execute(null);

            Assert.Equal(viewModel.SpotSizeOptions[1], viewModel.SelectedSpotSize);
            Assert.Equal(settings.MagnificationOptions[2], viewModel.SelectedMagnification);
            Assert.Equal(viewModel.SpotSizeOptions[1], presets.Get("Acquisition").Optics.SpotIndex);

            viewModel.SelectedSpotSize = viewModel.SpotSizeOptions.Last();
            viewModel.SelectedMagnification = viewModel.MagnificationOptions.Last();
            await viewModel.SetOpticsCommand.ExecuteAsync();

            Assert.Equal((uint)viewModel.SpotSizeOptions.Last(), illumination.SpotSizeIndex);
            Assert.Equal(viewModel.MagnificationOptions.Last(), projection.Magnification);
            Assert.False(locks.IsLocked());
        }

        [Fact]
        public void Optics_of_a_linked_preset_follow_the_anchor_preset_and_only_the_anchor_edits_them()
        {
            var presets = new ModuleConfigurationService<MicroscopeSettings>(_offline.PathOf("linked.xml"), "Data Acquisition", "Atlas");
            presets.Get("Data Acquisition").Optics.SpotIndex = 3;
            presets.Load("Atlas");
            var (viewModel, _) = Create(presets, new InstrumentLockService());

            viewModel.AreSettingsLinked = true;

            Assert.Equal(3, viewModel.SelectedSpotSize);
            Assert.False(viewModel.IsChangeAllowed);

            presets.Load("Data Acquisition");
            viewModel.SelectedSpotSize = 5;

            Assert.True(viewModel.IsChangeAllowed);
            Assert.Equal(5, presets.Get("Atlas").Optics.SpotIndex);
        }

        private (OpticsSettingsViewModel, OpticsSettingsService) Create(ModuleConfigurationService<MicroscopeSettings> presets, InstrumentLockService locks)
        {
            var status = new StatusUpdateService();
            var inputOptions = new MicroscopeSettingsInputOptionsService(presets);
            var opticsService = new MicroscopeOpticsService(presets, _offline.Microscope, new TaskExecutionService(_offline.Provider), status, locks);
            var settings = new OpticsSettingsService(presets, opticsService, inputOptions, _offline.Microscope, _offline.Provider);
            return (new OpticsSettingsViewModel(new SynchronizationContext(), settings, status, locks, inputOptions), settings);
        }
    }
}
