namespace Rendario.Applications.Common.Services.Options
{
    /// <summary>
    /// What a direct detection camera is used for: not at all, reviewing frames, or recording movies.
    /// </summary>
    public enum DirectDetectionCameraOption
    {
        None,
        Reviewing,
        Movie
    }
}
