namespace Applications.SciencesAppsShared.Activities.Activity
{
    /// <summary>
    /// The loader of the common activities, which the sequencer framework module registers and resolves once
    /// its other registrations are in place (no part names an activity for it to load).
    /// </summary>
    public class CommonActivityLoader
    {
    }
}
