/*
 * Names the keys under which application settings are looked up.
 */
namespace Applications.SciencesAppsShared.Types
{
    public static class AppSettingsKeys
    {
        public const string ApplicationName = "ApplicationName";
        public const string AutomateColumnValves = "AutomateColumnValves";
        /// <summary>
        /// The stored key text differs from the constant name.
        /// </summary>
        public const string AutoZeroLossIliadTaskEnabled = "OptimizedAutoZeroLossTaskEnabledIfAvailable";
    }
}
