using Rendario.Applications.Common.Services.Options;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The settings of one preset: its optics, its acquisition, its own calibrations and its options.
    /// </summary>
    public class MicroscopeSettings
    {
        public string DisplayName { get; set; }

        public Optics Optics { get; set; } = new Optics();

        public Acquisition Acquisition { get; set; } = new Acquisition();

        public DirectCalibrations DirectCalibrations { get; set; } = new DirectCalibrations();

        public MicroscopeSettingsOptions Options { get; set; } = new MicroscopeSettingsOptions();
    }
}
