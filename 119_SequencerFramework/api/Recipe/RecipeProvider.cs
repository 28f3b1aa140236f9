namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// The recipe provider that the sequencer framework module registers.
    /// </summary>
    public class RecipeProvider : IRecipeProvider
    {
    }
}
