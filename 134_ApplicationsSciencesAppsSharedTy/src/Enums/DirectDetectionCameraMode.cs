namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// Acquisition modes of a direct detection camera.
    /// </summary>
    public enum DirectDetectionCameraMode
    {
        Linear,
        Counted,
        CountedSuperResolution
    }
}
