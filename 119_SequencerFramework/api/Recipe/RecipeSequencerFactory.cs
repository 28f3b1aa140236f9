namespace Applications.SciencesAppsShared.SequencerFramework.Recipe
{
    /// <summary>
    /// The recipe sequencer factory that the sequencer framework module registers.
    /// </summary>
    public class RecipeSequencerFactory : IRecipeSequencerFactory<IRecipeSequencer>
    {
    }
}
