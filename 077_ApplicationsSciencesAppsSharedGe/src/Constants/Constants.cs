namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants
{
    /// <summary>
    /// Constants used throughout GeneralTem
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Log Originator
        /// </summary>
        public const string LogOriginator = "GeneralTem.UserInterfaceWpf";
    }
}
