namespace Applications.SciencesAppsShared.General.UserInterface.Constants
{
    /// <summary>
    /// The course of a preview acquisition: started (running), then ended (stopped). The services and their listeners
    /// use both names of each state.
    /// </summary>
    public enum ImageAcquisitionStatus
    {
        Started,
        Running = Started,
        Ended,
        Stopped = Ended,
    }
}
