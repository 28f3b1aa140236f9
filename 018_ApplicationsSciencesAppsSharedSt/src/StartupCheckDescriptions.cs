/*
 * Builds the user-facing messages that the checks put into ResultDescription.Description, each
 * from values the failing check supplies.
 */
namespace Applications.SciencesAppsShared.StartupChecks.BusinessLogic
{
    /// <summary>
    /// The texts that the start-up checks show to the user.
    /// </summary>
    public static class StartupCheckDescriptions
    {
        public static string LastScreeningSessionNotLoadable(string reason) => $"The last screening session cannot be loaded: {reason}";

        public static string ApplicationsRunning(string names) => $"Close these applications before starting: {names}.";

        public static string ApplicationAlreadyRunning(string name) => $"{name} is already running.";

        /// <summary>
        /// The application type appears by its enum name, as in "... which Epu needs."
        /// </summary>
        public static string ServerVersionTooOld(string serverVersion, string minimumVersion, ApplicationType applicationType) =>
            $"The microscope server version {serverVersion} is older than {minimumVersion}, which {applicationType} needs.";

        public static string InstrumentNotAvailable(string reason) => $"The microscope cannot be reached: {reason}";

        /// <summary>
        /// A property rather than a method, because this message takes no values;
        /// InstrumentStateCheck uses it as is.
        /// </summary>
        public static string InstrumentNotRunning => "The microscope server is not running.";

        public static string CamerasNotCalibrated(string names) => $"These cameras have no pixel size calibration: {names}.";

        /// <summary>
        /// The path shown is the service's root storage path, even when the folder the user then
        /// chose also failed.
        /// </summary>
        public static string RootStoragePathNotAccessible(string path) => $"The root storage path '{path}' does not exist or cannot be written.";

        public static string EnergyFilterNotAvailable(string reason) => $"The energy filter is configured but cannot be reached: {reason}";
    }
}
