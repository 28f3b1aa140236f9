namespace Applications.SciencesAppsShared.Types.Enums
{
    /// <summary>
    /// Acquisition modes of a direct detection camera. Callers name a mode under several names: each
    /// other name shares its mode's value.
    /// </summary>
    public enum DirectDetectionCameraMode
    {
        Linear,
        Counted,
        CountedSuperResolution,
        Unsupported,
        Integrating = Linear,
        CountedNormal = Counted,
        Counting = Counted,
        CountingMode = Counted,
        SuperResolution = CountedSuperResolution
    }
}
