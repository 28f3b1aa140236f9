namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// Makes a recipe's activities for its execution context (the sequencer framework module registers it; no part calls a member of it).
    /// </summary>
    public interface IActivityFactory<TContext, TActivity>
    {
    }
}
