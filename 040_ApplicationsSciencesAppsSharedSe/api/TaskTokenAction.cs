namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// The request that a controllable token carries.
    /// </summary>
    public enum TaskTokenAction
    {
        Stop,
        Pause,
        Resume
    }
}
