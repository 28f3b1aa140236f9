/*
 * Holds the plugin name strings for decision service plugins, plus one message string that is not
 * a plugin name.
 */
namespace Applications.SciencesAppsShared.DecisionService.Constants
{
    /// <summary>
    /// Hardcoded names using the same names as the ones sent from EPU decision service plugins
    /// </summary>
    public class SmartPluginNames
    {
        /// <summary>
        /// The offline source repeats the first four names as literals instead of using these
        /// constants, so renaming one here needs the same change there.
        /// </summary>
        public const string StageSettlingTimePrediction = "StageSettlingTimePrediction";
        public const string SkipGridSquarePrediction = "SkipGridSquarePrediction";
        public const string SmartFocusPrediction = "SmartFocusPrediction";
        public const string AutomaticFoilHoleSelection = "AutomaticFoilHoleSelection";
        public const string AutomaticGridSquareSelection = "AutomaticGridSquareSelection";
        public const string IceThicknessFoilHolePrediction = "IceThicknessFoilHolePrediction";
        public const string AutomaticFoilHoleFinding = "AutomaticFoilHoleFinding";
        public const string DecisionDetailsWhenValid = "Using the value received from decision service";
    }
}
