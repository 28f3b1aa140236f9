// Stands in for the log configuration of the AutoStar engine, whose native logger no part holds: it keeps
// whether the engine's log is configured, and the registry key its log settings are read from.
namespace Rendario.AutoStar
{
    public static class LogConfigurator
    {
        /// <summary>
        /// The registry key of the log settings; null while the default configuration is used or
        /// nothing is configured.
        /// </summary>
        public static string RegistryKey { get; private set; }

        public static bool IsConfigured { get; private set; }

        public static void UseDefaultConfiguration()
        {
            RegistryKey = null;
            IsConfigured = true;
        }

        public static void SetRegistryKey(string key)
        {
            RegistryKey = key;
            IsConfigured = true;
        }

        public static void ResetConfiguration()
        {
            RegistryKey = null;
            IsConfigured = false;
        }
    }
}
