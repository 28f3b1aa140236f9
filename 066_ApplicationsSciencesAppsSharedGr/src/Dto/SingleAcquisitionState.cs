namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto
{
    /// <summary>
    /// The state of an atlas acquisition of one slot.
    /// </summary>
    public enum SingleAcquisitionState
    {
        Idle,
        Running,
        Stopping
    }
}
