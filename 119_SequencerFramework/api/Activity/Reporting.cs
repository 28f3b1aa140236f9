namespace Applications.SciencesAppsShared.SequencerFramework.Activity
{
    /// <summary>
    /// The reporting that the sequencer framework module hands to every activity; IReporting has no member.
    /// </summary>
    public class Reporting : global::SequencerFramework.IReporting
    {
    }
}
