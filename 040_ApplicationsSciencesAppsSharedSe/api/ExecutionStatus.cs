namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// States of a running sequence.
    /// </summary>
    public enum ExecutionStatus
    {
        Running,
        Paused,
        Stopping,
        Stopped
    }
}
