namespace Applications.SciencesAppsShared.Tasks
{
    /// <summary>
    /// The gain reference copy task that the sequencer framework module registers.
    /// </summary>
    public class CopyGainReferenceTask : ICopyGainReferenceTask
    {
    }
}
