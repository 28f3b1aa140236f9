using System.Windows;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Constants
{
    /// <summary>
    /// These are the current helix start, hue and gamma setting this settings are used for all color mapping functionalities.
    /// start: -0.5|0.5 all colors|red dark
    /// hue: 0.5|1.5 reg color|more saturation ...
    /// gamma: 0.5|1.5 dark|light
    /// rotations:-0.5|-1.5 violet red|blue violet red
    /// </summary>
    internal static class ColorizeSettings
    {
        /// <summary>
        /// Tuned together as one colour mapping, so changing any value shifts every colour map.
        /// </summary>
        public const double HelixStart = 0.5;
        public const double HelixHue = 1.5;
        public const double HelixGamma = 1.0;
        /// <summary>
        /// A negative rotation count runs the helix in the opposite hue direction.
        /// </summary>
        public const double HelixRotations = -1.5;        
    }
}
