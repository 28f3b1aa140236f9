namespace Applications.SciencesAppsShared.Tasks
{
    /// <summary>
    /// The task that copies a camera's gain reference beside the acquired data; the sequencer framework
    /// module registers it (no built part calls a member of it).
    /// </summary>
    public interface ICopyGainReferenceTask
    {
    }
}
