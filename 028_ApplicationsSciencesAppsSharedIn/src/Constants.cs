namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>
    /// A class for holding application infrastructure settings.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// The log originator.
        /// </summary>
        public const string LogOriginator = "SciencesAppsShared";
    }
}
