namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// The context a recipe's activities are created for (the sequencer framework module names it; no part reads a member of it).
    /// </summary>
    public interface IRecipeExecutionContext
    {
    }
}
