namespace Applications.SciencesAppsShared.DMP.BusinessLogic
{
    public static class Constants
    {
        /// <summary>
        ///     The originator of this library's log messages.
        /// </summary>
        public static string OriginatorId { get; } = "DMP";
    }
}
