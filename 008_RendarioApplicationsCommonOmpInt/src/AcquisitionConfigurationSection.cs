/*
 * Reads camera acquisition defaults from the acquisitionConfiguration section. Each public static
 * property looks the section up anew, then casts the value stored under its key. The private
 * attributed properties declare those keys and their defaults.
 */
using System.Configuration;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The camera acquisition defaults of the application configuration file
    /// (section <c>acquisitionConfiguration</c>); without that section the defaults below apply.
    /// </summary>
    public class AcquisitionConfigurationSection : ConfigurationSection
    {
        private const string SectionName = "acquisitionConfiguration";

        /// <summary>
        /// The section is looked up on every read. The as-cast yields null when the section is
        /// missing or of another type; a new instance then serves the declared defaults, e.g.
        /// FramesSummed gives 1.
        /// </summary>
        private static AcquisitionConfigurationSection Current =>
            ConfigurationManager.GetSection(SectionName) as AcquisitionConfigurationSection ?? new AcquisitionConfigurationSection();

        /// <summary>
        /// Each key string must match a ConfigurationProperty name declared below, which is where
        /// its default comes from.
        /// </summary>
        public static int FramesSummed => (int)Current["framesSummed"];

        public static bool NoiseReduction => (bool)Current["noiseReduction"];

        public static bool ElectronCountingEnabled => (bool)Current["electronCountingEnabled"];

        public static bool AlignIntegratedImageEnabled => (bool)Current["alignIntegratedImageEnabled"];

        public static int SuperResolutionFactor => (int)Current["superResolutionFactor"];

        [ConfigurationProperty("framesSummed", DefaultValue = 1)]
        private int FramesSummedValue => (int)this["framesSummed"];

        [ConfigurationProperty("noiseReduction", DefaultValue = false)]
        private bool NoiseReductionValue => (bool)this["noiseReduction"];

        [ConfigurationProperty("electronCountingEnabled", DefaultValue = false)]
        private bool ElectronCountingEnabledValue => (bool)this["electronCountingEnabled"];

        [ConfigurationProperty("alignIntegratedImageEnabled", DefaultValue = false)]
        private bool AlignIntegratedImageEnabledValue => (bool)this["alignIntegratedImageEnabled"];

        [ConfigurationProperty("superResolutionFactor", DefaultValue = 1)]
        private int SuperResolutionFactorValue => (int)this["superResolutionFactor"];
    }
}
