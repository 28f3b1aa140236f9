namespace Applications.SciencesAppsShared.GridAtlas.Datamodel.Screening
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
