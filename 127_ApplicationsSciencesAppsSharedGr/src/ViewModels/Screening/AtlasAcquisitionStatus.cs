namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening
{
    /// <summary>
    /// Where the atlas acquisition of a slot stands, as the screen shows it (the slot data carries it by name).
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
