namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// Runs a recipe (the sequencer framework module names it; no part calls a member of it).
    /// </summary>
    public interface IRecipeSequencer
    {
    }
}
