namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// Makes recipe sequencers (the sequencer framework module registers it; no part calls a member of it).
    /// </summary>
    public interface IRecipeSequencerFactory<TRecipeSequencer> where TRecipeSequencer : IRecipeSequencer
    {
    }
}
