namespace Applications.SciencesAppsShared.DMP.BusinessLogic
{
    public static class Constants
    {
        /// <summary>
        ///     The originator of this library's log messages.
        /// </summary>
        public static string OriginatorId { get; } = "DMP";

        /// <summary>
        ///     The process name of the camera offload service.
        /// </summary>
        public static string COSProcessName { get; } = "CameraOffloadService";
    }
}
