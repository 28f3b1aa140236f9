using System;
using System.IO;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Applications.Tomography.BusinessLogic;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Manual;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class ManualFocusTests
    {
        [Fact]
        public void The_tem_manual_focus_acquires_with_the_optics_and_defocus_of_the_focus_preset()
        {
            var settingsFile = Path.Combine(Path.GetTempPath(), "TomoPresets_" + Guid.NewGuid().ToString("N") + ".xml");
            var presets = new MicroscopeConfigRepository(new ModuleConfigurationService<MicroscopeSettings>(settingsFile, "Focus", "StemManualFocus"));
            presets.GetSettingsForPreset("Focus").Optics.Defocus = -3e-6;
            presets.GetSettingsForPreset("StemManualFocus").Optics.Defocus = -1e-6;
            var data = new TomoActivityData { ManualInterrupts = new FocusData(), TomoSequencerSettings = new SequencerSettings { MicroscopeSettingsService = presets } };
            var interrupt = new Interrupt();

            new ManualTemFocusActivity(data, interrupt, new PresetModeManager(presets)).Execute();

            Assert.Equal(-3e-6, interrupt.Defocus, 12);
            Assert.Same(presets.GetSettingsForPreset("Focus").Optics, interrupt.OpticsSettings);
        }

        // The pause that waits for the operator, and the screen's manual focus image.
        private class Interrupt : IManualInterruptTask
        {
            public event EventHandler<CommunicateImageEventArgs> NewImageAvailable { add { } remove { } }
            public Acquisition AcquisitionSettings { get; set; }
            public Optics OpticsSettings { get; set; }
            public string TaskDescription { get; set; }
            public double Defocus { get; set; }
            public IShouldBePausedTask ShouldBePausedTask => null;
            public void Execute() { }
        }

        private class FocusData : IManualInterrupts, IManualFocusData
        {
            public ICenterFeatureImageData CenterFeatureImageData => null;
            public IManualFocusData ManualFocusData => this;
            public IImageData ImageData => null;
            public void PrepareForActivity() { }
            public void ActivityFinalized() { }
        }
    }
}
