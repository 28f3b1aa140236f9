namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// Whether the fractions a camera writes can be compressed: only counted frames, written as fractions of their
    /// own (event-based data is compressed already).
    /// </summary>
    public static class FractionsExtensions
    {
        public static bool CanDoCompression(this FractionsEnum fractions) => fractions != FractionsEnum.Off && fractions != FractionsEnum.Eer;

        public static bool CanDoCompression(this DirectDetectionCameraMode mode) =>
            mode == DirectDetectionCameraMode.Counted || mode == DirectDetectionCameraMode.CountedSuperResolution;
    }
}
