namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces
{
    /// <summary>
    /// The state of a slot of the sample loader's cassette; it crosses the service by its name.
    /// </summary>
    public enum AutoloaderSlotState
    {
        Empty,
        Occupied,
        Unavailable
    }
}
