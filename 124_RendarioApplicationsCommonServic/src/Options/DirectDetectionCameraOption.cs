namespace Rendario.Applications.Common.Services.Options
{
    /// <summary>
    /// Which direct detection camera a preset uses, and for what: none, one that is not available,
    /// a standard camera or the other kind, reviewing frames, or recording movies.
    /// </summary>
    public enum DirectDetectionCameraOption
    {
        None,
        NotAvailable,
        Standard,
        Falcon,
        Reviewing,
        Movie
    }
}
