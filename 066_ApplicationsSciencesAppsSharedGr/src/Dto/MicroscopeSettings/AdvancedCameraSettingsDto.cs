/*
 * Groups advanced camera settings; every value-type property here is nullable, so null can mark a
 * setting left unspecified, while the string and the fractionation object simply default to null.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.MicroscopeSettings
{
    public class AdvancedCameraSettingsDto
    {
        public bool? CetaNoiseReductionEnabled { get; set; }

        public int? CetaFramesSummed { get; set; }

        public bool? ElectronCountingEnabled { get; set; }

        public bool? AlignIntegratedImageEnabled { get; set; }

        public int? SuperResolutionFactor { get; set; }

        public FractionationSettingsDto FractionationSettings { get; set; }

        public ReadoutMode? ReadoutMode { get; set; }

        public bool? RollingShutter { get; set; }

        public bool? ApplyDefinedShutter { get; set; }

        /// <summary>
        /// Kept as free text; no format is checked here.
        /// </summary>
        public string FixedReadoutArea { get; set; }

        public bool? EnableCompression { get; set; }
    }
}
