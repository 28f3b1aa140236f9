namespace Applications.SciencesAppsShared.Sequencer.Core.New
{
    /// <summary>
    /// Defines the status of an activity
    /// </summary>
    public enum ActivityStatus
    {
        /// <summary>
        /// Zero is the default, so a newly created status reads NotRun.
        /// </summary>
        NotRun = 0,
        IsRunning,
        Completed,
        Error
    }
}
