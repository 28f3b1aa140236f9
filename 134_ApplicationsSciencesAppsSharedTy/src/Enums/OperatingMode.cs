using System.ComponentModel;

namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// Description values serve as text tags; Tem has an empty one, so code must not rely on a
    /// non-empty tag.
    /// </summary>
    public enum OperatingMode
    {
        /// <summary>
        /// Microscope operates in TEM mode.
        /// </summary>
        [Description("")]
        Tem,
        /// <summary>
        /// Microscope operates in STEM/EFTEM mode.
        /// </summary>
        [Description("Eftem")]
        Eftem,
        /// <summary>
        /// Microscope operates in STEM mode.
        /// </summary>
        [Description("Stem")]
        Stem
    }
}
