namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// File format of the images a session writes.
    /// </summary>
    public enum ImageFileFormat
    {
        Jpeg,
        Tiff,
    }
}
