namespace Applications.SciencesAppsShared.GridAtlas.Persistence.Screening
{
    /// <summary>
    /// Where the atlas acquisition of a slot stands.
    /// </summary>
    public enum AtlasAcquisitionStatus
    {
        Idle,
        Acquiring,
        Acquired,
        Failed,
        Aborted
    }
}
